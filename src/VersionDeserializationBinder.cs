using System;
using System.Reflection;
using System.Runtime.Serialization;

// This class will help us deserialize the data saved by previous versions.
public sealed class VersionDeserializationBinder : SerializationBinder
{
	public override Type BindToType(string assemblyName, string typeName)
	{
		if ( !string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(typeName) )
		{
			Type typeToDeserialize = null;
			
			// Bind every type to the executing assembly.
			assemblyName = Assembly.GetExecutingAssembly().FullName;
			typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
			
			return typeToDeserialize;
		}
		return null;
	}
}
