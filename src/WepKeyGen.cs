/*
 * Builds WEP keys and shows them in a Windows Forms dialog. WepKey keeps one string of characters
 * and turns it into hex: each character's position in Resources.asciiArray picks the entry at the
 * same position in Resources.hexArray. That string is either a passphrase passed to the
 * constructor or characters drawn at random by GenerateStrongKey. WEPKeyGen lets the user choose
 * custom or automatic mode, maps the key type to a length, and shows the hex and the characters.
 * It stores the last hex result in password, and the Save menu writes that value out.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mobile_Password
{
	/// <summary>
	/// Summary description for WepKey.
	/// </summary>
	public class WepKey:IWepKey
	{
		/// <summary>
		/// Holds the characters being encoded; StringToHex and GetWepKey both read this field.
		/// </summary>
		private string WepString=string.Empty;
		public WepKey()
		{
		
		}
		public WepKey(string AsciiValue)
		{
			WepString=AsciiValue;
		}
		public string GenerateStrongKey(int length)
		{
			// Clears the field so repeated calls do not append to an earlier key.
			WepString=string.Empty;
			System.Security.Cryptography.RandomNumberGenerator rnd=System.Security.Cryptography.RandomNumberGenerator.Create();
			byte[] buffer=new byte[4];
			for(int i=0;i<length;i++)
			{
				rnd.GetBytes(buffer);
				// Four random bytes become a uint, and the remainder picks a table entry; with a
				// 10-entry table, a value of 1234 picks entry 4.
				WepString+=Resources.asciiArray[BitConverter.ToUInt32(buffer,0)%(uint)Resources.asciiArray.Length];
			}
			return StringToHex();
		}
		/// <summary>
		/// Returns the first matching position, or -1 when the character is not in asciiArray.
		/// </summary>
		public int LocateAsciiIndex(char Character)
		{
			int Index=-1;
			try
			{
				for(int i=0;i<Resources.asciiArray.Length;i++)
				{
					if(Character==Resources.asciiArray[i])
					{
						Index=i;
						break;
					}
				}
			}
			catch(System.IndexOutOfRangeException)
			{
				MessageBox.Show("Out of Range","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			return Index;
		}
		public string StringToHex()
		{
			int ArrayIndex=-1;
			int AsciiIndex=ArrayIndex;
			string returnString=string.Empty;
			try
			{
			
				for(ArrayIndex=0;ArrayIndex<WepString.Length;ArrayIndex++)
				{
					// When the character is not found, this index is -1 and the next line throws;
					// the catch then shows an error and returns an empty string.
					AsciiIndex=LocateAsciiIndex(WepString[ArrayIndex]);
					returnString+=Resources.hexArray[AsciiIndex];
				}
			}
			catch(System.IndexOutOfRangeException)
			{
				MessageBox.Show("Out of Range","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				returnString=string.Empty;
			}
			return returnString;
		}
		#region Properties
		public string GetWepKey
		{
			get{return WepString;}
			set{WepString=value;}
		}
		#endregion
		
	}

	/// <summary>
	/// Summary description for WEPKeyGen.
	/// </summary>
	public class WEPKeyGen : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays null until the first successful generation, and later runs replace it.
		/// </summary>
		private IWepKey key=null;
		private int KeyLength;
		private System.Windows.Forms.TextBox tbPassphrase;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox tbResult;
		private System.Windows.Forms.TextBox tbCharacterCount;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cbKeyType;
		private System.Windows.Forms.RadioButton rbCustom;
		private System.Windows.Forms.RadioButton rbAutomatic;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.TextBox tbASCII;
		private string password;
		public WEPKeyGen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbPassphrase = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.tbResult = new System.Windows.Forms.TextBox();
			this.tbASCII = new System.Windows.Forms.TextBox();
			this.tbCharacterCount = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.label5 = new System.Windows.Forms.Label();
			this.cbKeyType = new System.Windows.Forms.ComboBox();
			this.rbCustom = new System.Windows.Forms.RadioButton();
			this.rbAutomatic = new System.Windows.Forms.RadioButton();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			// 
			// tbPassphrase
			// 
			this.tbPassphrase.Location = new System.Drawing.Point(8, 80);
			this.tbPassphrase.Size = new System.Drawing.Size(216, 20);
			this.tbPassphrase.Text = "";
			this.tbPassphrase.TextChanged += new System.EventHandler(this.tbPassphrase_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.Text = "WEP Passphrase:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 104);
			this.label3.Text = "Characters:";
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(152, 104);
			this.button2.Text = "Generate";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// tbResult
			// 
			this.tbResult.Location = new System.Drawing.Point(8, 152);
			this.tbResult.Multiline = true;
			this.tbResult.ReadOnly = true;
			this.tbResult.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.tbResult.Size = new System.Drawing.Size(216, 40);
			this.tbResult.Text = "";
			// 
			// tbASCII
			// 
			this.tbASCII.Location = new System.Drawing.Point(8, 216);
			this.tbASCII.Multiline = true;
			this.tbASCII.ReadOnly = true;
			this.tbASCII.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.tbASCII.Size = new System.Drawing.Size(216, 40);
			this.tbASCII.Text = "";
			// 
			// tbCharacterCount
			// 
			this.tbCharacterCount.Location = new System.Drawing.Point(72, 104);
			this.tbCharacterCount.ReadOnly = true;
			this.tbCharacterCount.Size = new System.Drawing.Size(72, 20);
			this.tbCharacterCount.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 136);
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.Text = "Generated WEP Key:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 200);
			this.label4.Size = new System.Drawing.Size(128, 16);
			this.label4.Text = "ASCII Equalivent:";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Exit";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 40);
			this.label5.Text = "Key Type:";
			// 
			// cbKeyType
			// 
			this.cbKeyType.Enabled = false;
			this.cbKeyType.Items.Add("64-bit WEP");
			this.cbKeyType.Items.Add("128-bit WEP");
			this.cbKeyType.Items.Add("152-bit WEP");
			this.cbKeyType.Items.Add("256-bit WEP");
			this.cbKeyType.Location = new System.Drawing.Point(80, 40);
			this.cbKeyType.Size = new System.Drawing.Size(144, 21);
			this.cbKeyType.SelectedIndexChanged += new System.EventHandler(this.cbKeyType_SelectedIndexChanged);
			// 
			// rbCustom
			// 
			this.rbCustom.Checked = true;
			this.rbCustom.Location = new System.Drawing.Point(16, 8);
			this.rbCustom.Size = new System.Drawing.Size(100, 16);
			this.rbCustom.Text = "Custom";
			this.rbCustom.CheckedChanged += new System.EventHandler(this.rbCustom_CheckedChanged);
			// 
			// rbAutomatic
			// 
			this.rbAutomatic.Location = new System.Drawing.Point(136, 4);
			this.rbAutomatic.Text = "Automatic";
			this.rbAutomatic.CheckedChanged += new System.EventHandler(this.rbAutomatic_CheckedChanged);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Save";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// WEPKeyGen
			// 
			this.Controls.Add(this.rbAutomatic);
			this.Controls.Add(this.rbCustom);
			this.Controls.Add(this.cbKeyType);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbCharacterCount);
			this.Controls.Add(this.tbASCII);
			this.Controls.Add(this.tbResult);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbPassphrase);
			this.Menu = this.mainMenu1;
			this.Text = "Mobile Password Wizard";

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new WEPKeyGen());
		}
		
		/// <summary>
		/// In custom mode this needs a non-empty passphrase; in automatic mode it needs a selected
		/// key type. Otherwise it warns and moves focus to the missing input.
		/// </summary>
		private void GenerateKey()
		{
			try
			{
				if(IsCustom())
				{
					if(tbPassphrase.TextLength>0)
					{
						key=new WepKey(tbPassphrase.Text);	
						tbResult.Text=key.StringToHex();
					}
					else
					{
						MessageBox.Show("Enter a passphrase","Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						tbPassphrase.Focus();
					}
				}
				else
				{
					
					if(cbKeyType.SelectedIndex>=0)
					{key=new WepKey();
						int MaxLength;
						tbResult.Text=key.GenerateStrongKey(GetKeyLength(out MaxLength));}
					else
					{
						MessageBox.Show("Select a Keytype","Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						cbKeyType.Focus();
					}
				}
			}
			catch(Exception)
			{
				MessageBox.Show("Error","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			// This runs even when validation failed, so the ASCII box can show the previous key's
			// characters.
			if(key!=null)tbASCII.Text=key.GetWepKey;

		}
		private void DetectCustomState()
		{
			tbPassphrase.Enabled=rbCustom.Checked;
		}
		private bool IsCustom()
		{
			return rbCustom.Checked;
		}
		/// <summary>
		/// Maps the key type to a character count: 64-bit gives 5, 128-bit gives 13, 152-bit gives
		/// 16, and 256-bit gives 29. With no selection, the count is 0.
		/// </summary>
		private int GetKeyLength(out int MaxLength)
		{
			int KeyLength=0;
			switch(cbKeyType.SelectedIndex)
			{
				case 0:
					KeyLength=5;
					break;
				case 1:
					KeyLength=13;
					break;
				case 2:
					KeyLength=16;
					break;
				case 3:
					KeyLength=29;
					break;
				default:
					break;
			}
			MaxLength=KeyLength;
			return KeyLength;
		}
		private void GetKeyLength()
		{
			// Both the out value and the return value are the same count, so KeyLength ends up as
			// that number.
			KeyLength=GetKeyLength(out KeyLength);
			// This limit changes only when the key type changes, so it still applies after
			// switching back to custom mode.
			tbPassphrase.MaxLength=KeyLength;
		}
		private void button2_Click(object sender, System.EventArgs e)
		{
			GenerateKey();
			// Saves the result for the Save menu; an empty result on failure replaces any earlier
			// key.
			password=tbResult.Text;
		}

		private void tbPassphrase_TextChanged(object sender, System.EventArgs e)
		{
			tbCharacterCount.Text=tbPassphrase.Text.Length.ToString();
		}

		private void cbKeyType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			GetKeyLength();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void rbCustom_CheckedChanged(object sender, System.EventArgs e)
		{
			cbKeyType.Enabled=false;
			tbPassphrase.ReadOnly=false;
			// Reads Checked directly, so the passphrase box matches the mode whichever handler
			// runs last.
			DetectCustomState();
		}

		private void rbAutomatic_CheckedChanged(object sender, System.EventArgs e)
		{
			cbKeyType.Enabled=true;
			tbPassphrase.ReadOnly=true;
			DetectCustomState();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			//
			// SAVE MENU
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "txt files (*.txt)|*.txt";
			dlg.FilterIndex = 2;
			if( dlg.ShowDialog() == DialogResult.OK )
			{
				// The written file holds a heading line, then the saved password; before any
				// generation the password is null and the line is blank.
				if(dlg.FileName!=null)
				{
					System.IO.StreamWriter sw=new System.IO.StreamWriter(dlg.FileName);
					//
					// WRITE FILE AND END
					sw.WriteLine("This WEP-KEY is generated with Mobile Password Wizard");
					sw.WriteLine("");sw.Write("Generated WEP-KEY: ");
					sw.WriteLine(password);sw.WriteLine("");
					sw.WriteLine("©2005 Example Software Ltd.");
					sw.WriteLine("www.vendor.example");
					sw.Close();
				}
			}


		} 

	}
}
