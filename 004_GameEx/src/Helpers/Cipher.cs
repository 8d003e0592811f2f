using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The password store's cipher: TripleDES (ECB, PKCS7) under the MD5 hash of the key the caller
/// passes, the cipher text in Base64.
/// </summary>
internal class Cipher
{
	public enum CipherMode
	{
		b,
		TripleDes = b
	}

	private CipherMode mode = CipherMode.TripleDes;

	public void a(CipherMode cipherMode) => mode = cipherMode;
	public void SetMode(CipherMode cipherMode) => a(cipherMode);

	/// <summary>Encrypts plain text with the key.</summary>
	public string a(string plainText, string key)
	{
		using (ICryptoTransform encryptor = CreateAlgorithm(key).CreateEncryptor())
		{
			byte[] plain = Encoding.UTF8.GetBytes(plainText);
			return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
		}
	}

	/// <summary>Decrypts what a(plainText, key) gave with the same key. Text that does not decrypt under the key
	/// (another key, or the placeholder key the start passes for its registry folder) reads as empty.</summary>
	public string b(string cipherText, string key)
	{
		using (ICryptoTransform decryptor = CreateAlgorithm(key).CreateDecryptor())
		{
			byte[] encrypted = Convert.FromBase64String(cipherText);
			try
			{
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length));
			}
			catch (CryptographicException)
			{
				FileHelper.h("Stored text does not decrypt under the key given");
				return "";
			}
		}
	}

	public string Encrypt(string plainText, string key) => a(plainText, key);

	private static TripleDES CreateAlgorithm(string key)
	{
		TripleDES algorithm = TripleDES.Create();
		using (MD5 md5 = MD5.Create())
		{
			algorithm.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		}
		algorithm.Mode = System.Security.Cryptography.CipherMode.ECB;
		algorithm.Padding = PaddingMode.PKCS7;
		return algorithm;
	}
}

/// <summary>Cipher under build B's name.</summary>
internal sealed class CryptoHelper : Cipher
{
	public enum abf
	{
		b
	}

	public enum Algorithm
	{
		Default
	}

	public void a(abf cipherMode) => a(CipherMode.TripleDes);
	public void Initialize(Algorithm algorithm) => a(CipherMode.TripleDes);
	public string Decrypt(string cipherText, string key) => b(cipherText, key);
}
