/// <summary>
/// Delegate signatures for passing an int or a JSONObject result to a callback.
/// </summary>
public delegate void IntegerCallback(int response);

public delegate void JSONCallback(JSONObject data);
