/*
 * Named values, kept in memory; a missing key reads as the given default.
 */
using System.Collections.Generic;

public class PropertyList
{
	/// <summary>
	/// The setters overwrite whatever the key held, of any type, so each key holds one value.
	/// </summary>
	public Dictionary<string, object> values = new Dictionary<string, object>();
	
	T Get<T>(string key, T defaultValue)
	{
		object value;
		// The cast is unboxing, so a value stored under another type, such as an int read by
		// getBool, throws InvalidCastException instead of giving the default.
		return values.TryGetValue(key, out value) ? (T)value : defaultValue;
	}
	
	public int getInt(string key, int defaultValue)
	{
		return Get(key, defaultValue);
	}
	
	public void setInt(string key, int value)
	{
		values[key] = value;
	}
	
	public string getString(string key, string defaultValue)
	{
		return Get(key, defaultValue);
	}
	
	public void setString(string key, string value)
	{
		values[key] = value;
	}
	
	public bool getBool(string key, bool defaultValue)
	{
		return Get(key, defaultValue);
	}
	
	public void setBool(string key, bool value)
	{
		values[key] = value;
	}
}
