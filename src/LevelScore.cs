/*
 * Stores one level's stars and score as serializable values kept transformed in their fields. Each
 * setter adds a constant and XORs the result; the matching getter XORs again and subtracts, giving
 * back the original value.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;

[Serializable()]
public class LevelScore : ISerializable{
	
	private const int version = 1;
	
	private int _fileVersion;
	
	
	private int _stars;	
	private int _score;
	
	public int Stars{
		get {return (27137 ^ _stars) - 52791;}
	}
	
	public void SetStars(int value)
	{
		_stars = (value + 52791) ^ 27137;
	}
	
	public int Score{
		get {return (381235 ^ _score) - 21795;}
	}
	
	public void SetScore(int value)
	{
		_score = (value + 21795) ^ 381235;
	}
	
	public LevelScore()
	{
		SetStars(0);
		SetScore(0);
	}

	/// <summary>
	/// If reading fails, the raw fields stay 0 instead of the constructor's encoded zeros, so Stars
	/// then reads (27137 ^ 0) - 52791 = -25654.
	/// </summary>
	public LevelScore (SerializationInfo info, StreamingContext ctxt)
	{
		try
		{
			_fileVersion = (int)info.GetValue("jklsktqa", typeof(int));
			_stars = (int)info.GetValue("qxk1ywg", typeof(int));
			_score = (int)info.GetValue("qxkhywg", typeof(int));
		}
		catch
		{
		}
		
	}

	
	#region ISerializable Members
    
	public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
	{
		info.AddValue("jklsktqa", version);
		info.AddValue("qxk1ywg", _stars);
		info.AddValue("qxkhywg", _score);
	}
	#endregion
}
