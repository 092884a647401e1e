using System;
using utils;
using Xunit;

namespace ProTrader.Tests.UtilsServices
{
	public class EncryptionProviderTests
	{
		[Fact]
		public void EncryptedStringDecryptsBack()
		{
			string saved = EncryptionProvider.EncryptString("trader-password");
			Assert.DoesNotContain("trader", saved);
			Assert.Equal("trader-password", EncryptionProvider.DecryptString(saved));
		}

		[Fact]
		public void OtherKeyOrChangedDataIsRefused()
		{
			byte[] data = new EncryptionProvider().Encrypt(new byte[] { 1, 2, 3 });
			Assert.Throws<Exception>(() => new EncryptionProvider(Guid.NewGuid()).Decrypt(data));
			data[0] ^= 1;
			Assert.Throws<Exception>(() => new EncryptionProvider().Decrypt(data));
		}
	}
}
