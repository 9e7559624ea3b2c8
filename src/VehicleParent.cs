/*
 * Drives the car by rewriting its Rigidbody velocity each physics step from flags that the On/Off
 * methods set, and scores jumps while stunt mode is on. Pedals and steering act only when a short
 * downward raycast finds ground; boost also pushes in the air and drains a gauge from 0 to 1 that
 * refills when unused. After moving, the step publishes forward, side and total speed, then
 * advances the stunt phases. setStuntMode clears the scores and arms the start drop before a stunt
 * round.
 */
using UnityEngine;

/// <summary>
/// The player's car: pedals, steering, boost and horn drive its Rigidbody; it also keeps the stunt score.
/// </summary>
public class VehicleParent : MonoBehaviour
{
    public static bool mobile;

    public float boost = 1f;
    public float boostFillRate = 0.1f;
    public bool oneGrounded;
    public float forwardSpeed;
    public float sideSpeed;
    public float velMag;
    public Horn TheHorn;

    public float score;
    public float tempScore;
    public float tempScoreMultiplier = 1f;
    public bool startDrop;

    [SerializeField] Vehicles thisVehicle;
    [SerializeField] float acceleration = 10f;
    [SerializeField] float brakeForce = 20f;
    [SerializeField] float topSpeed = 30f;
    [SerializeField] float turnSpeed = 90f;
    [SerializeField] float boostForce = 15f;
    [SerializeField] float boostUseRate = 0.5f;
    [SerializeField] Rigidbody shell;
    [SerializeField] float shellSpeed = 40f;

    // Air time under this is a bump, not a jump.
    [SerializeField] float minAirTime = 0.3f;
    [SerializeField] float airPointsPerSecond = 100f;
    [SerializeField] float landedShowTime = 1f;

    Rigidbody _rb;
    bool _gas, _brake, _left, _right, _boosting, _stunt;
    AirPhase _airPhase;
    float _phaseTime;

    public Vehicles getthisVehicle { get { return thisVehicle; } }

    void Awake()
    {
        _rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        float dt = Time.deltaTime;
        // The ray starts 0.1 above the pivot and reaches 0.3 down, so ground within 0.2 below the
        // pivot counts.
        oneGrounded = Physics.Raycast(transform.position + Vector3.up * 0.1f, Vector3.down, 0.3f);
        Vector3 vel = _rb.velocity;
        // Only the forward part is kept; when the velocity is rewritten below, sideways slip is
        // dropped and only the vertical part survives.
        float speed = Vector3.Dot(vel, transform.forward);
        bool boosting = _boosting && boost > 0f;
        if (oneGrounded)
        {
            // Steering turns the car the way it is rolling, more as it gets up to speed.
            float steer = (_right ? 1f : 0f) - (_left ? 1f : 0f);
            // The turn scales with speed up to 5 and flips when reversing: at speed 2.5, turnSpeed
            // 90 and dt 0.02 the car turns 0.9 degrees this step.
            transform.rotation = Quaternion.Euler(0f, steer * turnSpeed * dt * Mathf.Clamp(speed / 5f, -1f, 1f), 0f) * transform.rotation;
            // With topSpeed 30, braking reverses to at most -10; coasting slows at half the
            // acceleration.
            if (_gas)
                speed = Mathf.Min(topSpeed, speed + acceleration * dt);
            else if (_brake)
                speed = Mathf.Max(-topSpeed / 3f, speed - brakeForce * dt);
            else
                speed = Mathf.MoveTowards(speed, 0f, acceleration * 0.5f * dt);
        }
        // Boost can pass the gas cap, up to 1.5 times topSpeed (45 for 30).
        if (boosting)
            speed = Mathf.Min(topSpeed * 1.5f, speed + boostForce * dt);
        // Airborne without boost, the velocity is left to physics.
        if (oneGrounded || boosting)
            _rb.velocity = transform.forward * speed + Vector3.up * vel.y;
        // With the default rates a full gauge lasts 2 seconds and refills from empty in 10.
        boost = boosting ? Mathf.Max(0f, boost - boostUseRate * dt) : Mathf.Min(1f, boost + boostFillRate * dt);

        vel = _rb.velocity;
        forwardSpeed = Vector3.Dot(vel, transform.forward);
        sideSpeed = Vector3.Dot(vel, transform.right);
        velMag = vel.magnitude;
        if (_stunt)
            UpdateStunt(dt);
    }

    /// <summary>
    /// Air time past minAirTime earns tempScore; landing banks tempScore times the multiplier
    /// (raised by stunt coins caught in the jump) into score and shows it a moment before
    /// clearing. The drop at the start earns nothing.
    /// </summary>
    void UpdateStunt(float dt)
    {
        _phaseTime += dt;
        if (!oneGrounded)
        {
            // Take-off from Idle or FadeOut starts a new jump, so a multiplier raised on the
            // ground is reset to 1 here.
            if (_airPhase != AirPhase.FadeIn && _airPhase != AirPhase.AirTime)
            {
                _airPhase = AirPhase.FadeIn;
                _phaseTime = 0f;
                tempScore = 0f;
                tempScoreMultiplier = 1f;
            }
            // During the start drop the phase stays FadeIn and earns nothing; the first landing
            // clears startDrop.
            if (_airPhase == AirPhase.FadeIn && _phaseTime >= minAirTime && !startDrop)
                _airPhase = AirPhase.AirTime;
            if (_airPhase == AirPhase.AirTime)
                tempScore += airPointsPerSecond * dt;
            return;
        }
        startDrop = false;
        if (_airPhase == AirPhase.AirTime)
        {
            score += tempScore * tempScoreMultiplier;
            _airPhase = AirPhase.FadeOut;
            _phaseTime = 0f;
        }
        else if (_airPhase == AirPhase.FadeIn || (_airPhase == AirPhase.FadeOut && _phaseTime >= landedShowTime))
        {
            _airPhase = AirPhase.Idle;
            tempScore = 0f;
        }
    }

    public void GasPedalOn() { _gas = true; }
    public void GasPedalOff() { _gas = false; }
    public void BrakePedalOn() { _brake = true; }
    public void BrakePedalOff() { _brake = false; }
    public void LeftOn() { _left = true; }
    public void LeftOff() { _left = false; }
    public void RightOn() { _right = true; }
    public void RightOff() { _right = false; }
    public void BoostOn() { _boosting = true; }
    public void BoostOff() { _boosting = false; }

    /// <summary>
    /// A tank shell from the barrel, on top of the tank's own motion.
    /// </summary>
    public void Fire()
    {
        if (!shell)
            return;
        Rigidbody s = (Rigidbody)Instantiate(shell, transform.position + transform.forward * 2f + Vector3.up, transform.rotation);
        // The shell inherits the car's velocity and is destroyed after 3 seconds.
        s.velocity = _rb.velocity + transform.forward * shellSpeed;
        Destroy(s.gameObject, 3f);
    }

    public void Reset()
    {
        // Only the yaw is kept, which rights a tilted or flipped car.
        transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0f);
        _rb.velocity = Vector3.zero;
        _rb.angularVelocity = Vector3.zero;
    }

    public void setStuntMode(bool stunt)
    {
        _stunt = stunt;
        score = 0f;
        tempScore = 0f;
        tempScoreMultiplier = 1f;
        startDrop = stunt;
        _airPhase = AirPhase.Idle;
    }
}
