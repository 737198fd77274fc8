/*
 * Drives the key generator form and the WepKey class under xUnit: each test gets a fresh shown
 * form, sets private controls by reflection, clicks buttons and checks the text boxes, and the
 * form is disposed afterwards. Expected hex is recomputed from the ASCII text, so random keys can
 * still be checked. Tests in the assembly run one at a time.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mobile_Password;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mobile_Password.Tests
{
	// The form as Main creates it; its controls are private, so they are reached by name.
	public class WEPKeyGenTests : IDisposable
	{
		private WEPKeyGen form=new WEPKeyGen();

		public WEPKeyGenTests()
		{
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		private T Get<T>(string name)
		{
			// A wrong control name makes GetField return null, so the test fails with a
			// NullReferenceException.
			return (T)typeof(WEPKeyGen).GetField(name,BindingFlags.NonPublic|BindingFlags.Instance).GetValue(form);
		}

		private static string HexOf(string ascii)
		{
			// Uses the same two-digit uppercase format as Resources; "Hello" gives 48656C6C6F.
			return string.Concat(ascii.Select(c=>((int)c).ToString("X2")));
		}

		[Fact]
		public void Custom_passphrase_gives_its_hex_key_and_ascii()
		{
			Get<TextBox>("tbPassphrase").Text="Hello";
			Assert.Equal("5",Get<TextBox>("tbCharacterCount").Text);
			Get<Button>("button2").PerformClick();
			Assert.Equal("48656C6C6F",Get<TextBox>("tbResult").Text);
			Assert.Equal("Hello",Get<TextBox>("tbASCII").Text);
		}

		[Fact]
		public void Automatic_generates_a_key_of_the_chosen_type()
		{
			Get<RadioButton>("rbAutomatic").Checked=true;
			Assert.True(Get<ComboBox>("cbKeyType").Enabled);
			Assert.True(Get<TextBox>("tbPassphrase").ReadOnly);
			Get<ComboBox>("cbKeyType").SelectedItem="128-bit WEP";
			Get<Button>("button2").PerformClick();
			string ascii=Get<TextBox>("tbASCII").Text;
			Assert.Equal(13,ascii.Length);
			Assert.Equal(HexOf(ascii),Get<TextBox>("tbResult").Text);
		}

		[Fact]
		public void Choosing_a_key_type_sets_the_passphrase_max_length()
		{
			// Combo box index i must give lengths[i]; index 1 is the 128-bit type, matching the 13
			// characters checked above.
			int[] lengths={5,13,16,29};
			for(int i=0;i<lengths.Length;i++)
			{
				Get<ComboBox>("cbKeyType").SelectedIndex=i;
				Assert.Equal(lengths[i],Get<TextBox>("tbPassphrase").MaxLength);
			}
		}

		[Fact]
		public void Exit_closes_the_form()
		{
			Get<MenuItem>("menuItem1").PerformClick();
			// Closing a form shown with Show disposes it, so IsDisposed confirms the exit.
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void Strong_keys_have_the_type_length_in_printable_ascii()
		{
			foreach(int length in new int[]{5,13,16,29})
			{
				WepKey key=new WepKey();
				string hex=key.GenerateStrongKey(length);
				Assert.Equal(length,key.GetWepKey.Length);
				Assert.All(key.GetWepKey,c=>Assert.InRange(c,' ','~'));
				Assert.Equal(HexOf(key.GetWepKey),hex);
			}
		}

		[Fact]
		public void Character_outside_the_set_has_no_index()
		{
			Assert.Equal(-1,new WepKey().LocateAsciiIndex('\u00e9'));
		}
	}
}
