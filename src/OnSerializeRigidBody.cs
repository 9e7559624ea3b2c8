/// <summary>
/// Three choices, 0 to 2: velocity only, angular velocity only, or all.
/// </summary>
public enum OnSerializeRigidBody
{
    OnlyVelocity,
    OnlyAngularVelocity,
    All
}
