/*
 * Stores the audio, music, sound and auto sign-in switches and serializes them under versioned
 * keys. Valid reports whether the object came from a successful load or from the audio
 * constructor.
 */
using System;
using UnityEngine;

using System.Runtime.Serialization;

[Serializable]
public class SettingsPrefs : ISerializable 
{
	const int settingsVersion = 1;
	int _fileVersion = 0;

	bool _valid = false;
	bool _audioOn;
	bool _musicOn;
	bool _soundsOn;
	bool _autoSignIn;
	

	/// <summary>
	/// Leaves all three audio switches false and Valid false, marking an unloaded default.
	/// </summary>
	public SettingsPrefs()
	{
		
		_autoSignIn = false;
		_valid = false;
	}

	/// <summary>
	/// One value sets audio, music and sounds together, and the result counts as valid.
	/// </summary>
	public SettingsPrefs(bool audio)
	{
		_audioOn = audio;
		_musicOn = audio;
		_soundsOn = audio;
		_valid = true;
		_autoSignIn = false;
	}
	
	/// <summary>
	/// A missing or mistyped key throws into the catch and leaves Valid false. The version read is
	/// stored but is not used to choose keys.
	/// </summary>
	public SettingsPrefs(SerializationInfo info, StreamingContext ctxt)
	{
		try 
		{
			_fileVersion = (int)info.GetValue("sktqa_", typeof(int));
			
			_audioOn = (bool)info.GetValue("avskge", typeof(bool)); 
			_musicOn = (bool)info.GetValue("avghge", typeof(bool)); 
			_soundsOn = (bool)info.GetValue("aswwee", typeof(bool)); 
			_autoSignIn = (bool)info.GetValue("a1si8e", typeof(bool)); 
			
			_valid = true;
			
		}
		catch
		{
			
			_valid = false;
		}
	}


	public bool AudioOn {
		get { return _audioOn; }
	}

	public bool MusicOn {
		get { return _musicOn; }
	}

	public bool SoundsOn {
		get { return _soundsOn; }
	}

	public bool AutoSignIn {
		get { return _autoSignIn; }
	}
	
	public void SetAutoSignIn(bool b)
	{
		_autoSignIn = b;
	}


	void init()
	{
		_audioOn = true;
		_musicOn = true;
		_soundsOn = true;
		_valid = true;
		_autoSignIn = false;
	}

	
	public bool Valid 
	{
		get {return _valid;}
	}

	/// <summary>
	/// Each toggle flips only its own switch; SetAudio likewise changes only the audio switch, and
	/// music and sounds keep their values.
	/// </summary>
	public void ToggleMusic()
	{
		_musicOn = !_musicOn;
	}

	public void ToggleSounds()
	{
		_soundsOn = !_soundsOn;
	}

	public void ToggleAudio()
	{
		_audioOn = !_audioOn;
	}

	public void SetAudio(bool state)
	{
		_audioOn = state;
	}

	/// <summary>
	/// Keys must match those read by the loading constructor, or a later load fails and reports
	/// Valid false.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
	{
		info.AddValue("sktqa_", settingsVersion);
		
		info.AddValue("avskge", _audioOn); 
		info.AddValue("avghge", _musicOn); 
		info.AddValue("aswwee", _soundsOn); 
		info.AddValue("a1si8e", _autoSignIn); 
	}
}
