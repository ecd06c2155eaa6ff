/*
 * Encrypts and decrypts strings with DES using a key and IV held in two static fields, carrying
 * text as UTF-8 and ciphertext as Base64. Encrypt and Decrypt reverse each other only because they
 * share those two fields. Neither method throws: on any failure the exception's message is
 * returned in place of the result.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.SessionState;

public class Lab
{
	//8位注册码,加密解密要一致
	private static byte[] Iv64 = Encoding.ASCII.GetBytes("IV--HERE");
	/// <summary>
	/// DES needs an 8-byte key and IV, and ASCII gives one byte per character, so each string must
	/// be exactly 8 ASCII characters.
	/// </summary>
	private static byte[] byKey64 = Encoding.ASCII.GetBytes("KEY-HERE");
	public Lab()
	{

	}

	/// <summary> 加密数据
	/// </summary>
	/// <param name="strText">明文字符窜</param>
	/// <returns>密文字符窜</returns>
	public static string Encrypt(string strText){ 
		try 
		{ 
			DESCryptoServiceProvider des=new DESCryptoServiceProvider(); 
			byte[] inputByteArray = Encoding.UTF8.GetBytes(strText); 
			MemoryStream mStream=new MemoryStream(); 
			CryptoStream cStream=new CryptoStream(mStream,des.CreateEncryptor(byKey64,Iv64),CryptoStreamMode.Write); 
			cStream.Write(inputByteArray,0,inputByteArray.Length); 
			// FlushFinalBlock writes the last padded block; reading the stream before it would
			// lose the tail of the ciphertext.
			cStream.FlushFinalBlock(); 
			return Convert.ToBase64String(mStream.ToArray());
		} 
		catch(Exception error) 
		{ 
			// The message comes back where the Base64 ciphertext would, so callers cannot tell a
			// failure from a result.
			return error.Message; 
		} 
	}
	/// <summary> 解密数据
	/// </summary>
	/// <param name="strText">密文字符窜</param>
	/// <returns>明文字符窜</returns>
	public static string Decrypt(string strText){ 
        // This array is replaced by the Base64 decode below, where malformed input throws
        // FormatException and the catch turns it into a returned message.
        byte[] inputByteArray = new byte[strText.Length]; 
		try 
		{
			DESCryptoServiceProvider des=new DESCryptoServiceProvider(); 
            inputByteArray = Convert.FromBase64String(strText); 
			MemoryStream ms=new MemoryStream(); 
			CryptoStream cStream=new CryptoStream(ms,des.CreateDecryptor(byKey64,Iv64),CryptoStreamMode.Write); 
			cStream.Write(inputByteArray,0,inputByteArray.Length); 
			// FlushFinalBlock removes the padding and can throw when the padding doesn't check
			// out, as with data encrypted under another key.
			cStream.FlushFinalBlock(); 
			Encoding encoding=Encoding.UTF8; 
			return encoding.GetString(ms.ToArray()); 
		} 
		catch(Exception error) 
		{ 
			return error.Message; 
		} 
	} 

}
