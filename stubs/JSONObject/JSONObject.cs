// Stands in for the JSONObject library: the type only (it appears in a callback signature).
public class JSONObject { }
