using UnityEngine;
using System;
using System.Runtime.Serialization;

[Serializable()]
public class GamePrefs : ISerializable {

	private const int gamePrefsVersion = 2;
	
	private int _fileVersion;
	private bool _valid;
	
	public SettingsPrefs Settings;
	public PlayerData Player;
	
	public GamePrefs()
	{
		_valid = false;
	}

	
	
	public GamePrefs (SerializationInfo info, StreamingContext ctxt)
	{
		try
		{
			_fileVersion = (int)info.GetValue("bkllk7", typeof(int));
			Settings = (SettingsPrefs)info.GetValue("s=txnw8", typeof(SettingsPrefs));
			Player = (PlayerData)info.GetValue("p5kfgd", typeof(PlayerData));
			
			_valid = true;
		}
		catch
		{
			_valid = false;
			
			//Do nothing since with a false Valid bool we know we couldn't get the
			//saved data and that we would need to recreate it.
		}
		
	}
	
	public bool Valid
    {
        get
        {
            return _valid;
        }
    }
	
	public void InitializeData()
	{
		Settings = new SettingsPrefs(true);
		Player = new PlayerData();
		_valid = true;
	}
	
	#region ISerializable Members
    
	public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
	{
		info.AddValue("bkllk7", gamePrefsVersion);
		info.AddValue("s=txnw8", Settings, typeof(SettingsPrefs));
		info.AddValue("p5kfgd", Player, typeof(PlayerData));
	}
	#endregion
}
