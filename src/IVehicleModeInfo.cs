/// <summary>
/// Five parameterless void calls for setting up, resetting, beginning, updating and ending a mode.
/// </summary>
public interface IVehicleModeInfo
{
    void ModeSetup();
    void ResetMode();
    void BeginMode();
    void UpdateMode();
    void EndMode();
}
