/*
 * Wraps LitJson's mapper. Its static constructor runs before the first use and registers
 * conversions, so float values are written as doubles and JSON doubles and ints can fill float and
 * long members.
 */
using System;
using LitJson;

public class JsonMapper
{
	static JsonMapper()
	{
		LitJson.JsonMapper.RegisterExporter<float>((obj, writer) =>
			writer.Write(Convert.ToDouble(obj)));

		LitJson.JsonMapper.RegisterImporter<double, float>(input =>
			Convert.ToSingle(input));

		LitJson.JsonMapper.RegisterImporter<int, long>(input =>
			Convert.ToInt64(input));
	}

	public static T ToObject<T>(string json)
	{
		return LitJson.JsonMapper.ToObject<T>(json);
	}

	public static string ToJson(object obj)
	{
		return LitJson.JsonMapper.ToJson(obj);
	}
}
