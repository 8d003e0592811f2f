using Xunit;

public class CipherTests
{
	// The password store: MainForm encrypts the stored password with this key and appends "|||EE";
	// the online login splits the marker off and decrypts with the same key.
	[Fact]
	public void StoredPasswordDecryptsWithTheKeyItWasStoredWith()
	{
		Cipher cipher = new Cipher();
		cipher.a(Cipher.CipherMode.b);
		string stored = cipher.a("s3cret pass", "CIPHER_KEY_PLACEHOLDER") + "|||EE";

		Assert.NotEqual("s3cret pass", StringUtil.ax(stored, "|||EE")[0]);
		Assert.Equal("s3cret pass", cipher.b(StringUtil.ax(stored, "|||EE")[0], "CIPHER_KEY_PLACEHOLDER"));
		Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => cipher.b(StringUtil.ax(stored, "|||EE")[0], "STEAM_PASSWORD_KEY"));
	}
}
