using System;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Buffer encrypter delegate. This is an example for simple encryption.
	/// Don't forget to combine that with the package name, and don't use it
	/// directly (store it obfuscated). Also don't use this for large buffers
	/// as it uses an XOR encryption for the complete buffer.
	/// 
	/// In addition, you are advised to use a more complex obfuscator.
	/// 
	/// The above disclaimer can't be stressed enough. There are many ways
	/// to obfuscate this key but keep in mind making it difficult for
	/// hackers to find it and steal it will still allow the determined
	/// to find your key. Storing the value in an obfuscated form and building
	/// the real value at runtime will make it difficult for code analysis
	/// tools (ProGuard) to identify the value as it will be outside the bytecode.
	/// </summary>
	public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
