/*
 * Saves and loads one object as a binary file with BinaryFormatter, routing type lookup through
 * VersionDeserializationBinder in both directions.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class EasySerializer
{
	public static void SerializeObjectToFile(object serializableObject, string filePath)
	{
		SetEnvironmentVariables();
		Stream stream;

		// Create the file.
		stream = File.Open(filePath, FileMode.Create);

		// Create BinaryFormatter and use VersionDeserializationBinder.
		BinaryFormatter bf = new BinaryFormatter();
		bf.Binder = new VersionDeserializationBinder();

		// Write the object to the file.
		bf.Serialize(stream, serializableObject);

		stream.Close();
		
	}
	
	public static object DeserializeObjectFromFile(string filePath)
	{
		// Returns null when the file is missing, when opening it throws FileNotFoundException, or
		// when deserializing throws for any reason.
		if(!File.Exists(filePath))
			return null;

		SetEnvironmentVariables();
		
		Stream stream = null;

		try
		{
		// open the file
			stream = File.Open(filePath, FileMode.Open);
		}
		catch (FileNotFoundException)
		{
			return null;
		}
		
		try
		{		
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new VersionDeserializationBinder();
			object obj = bf.Deserialize(stream);
			
			stream.Close();
			
			return obj;
		}
		catch
		{
			
		}
		if(stream != null)
			stream.Close();
		return null;
	}
	
	private static void SetEnvironmentVariables()
	{
		// Set before every formatter use, so it is in effect whichever method runs first.
		Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
	}
}
