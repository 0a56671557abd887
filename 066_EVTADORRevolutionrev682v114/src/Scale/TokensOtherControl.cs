/*
 * Lists a fixed set of token names with descriptions and, when the user inserts one, raises
 * InsertToken with that name wrapped in angle brackets. Selecting a row copies the row's Tag data
 * into selectedToken and maxSuffixLength and enables the Insert button. The button or a
 * double-click then builds the bracketed string and passes it to subscribers. A numeric suffix
 * box, shown only for tokens with a positive suffix limit, keeps its value within 1 to that limit
 * and appends it when the value is above 1. Every token here is loaded with a limit of 0, so the
 * suffix box stays hidden and no suffix is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace EVTADOR.Revolution.rev682.v114.Scale
{
	public class TokensOtherControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Carries the finished bracketed token string, such as "&lt;PITCH&gt;", to InsertToken
		/// subscribers.
		/// </summary>
		public class InsertTokenEventArgs : EventArgs
		{
			public readonly string tokenOther ;
  
			public     InsertTokenEventArgs( string bitTokenstring )
			{
				tokenOther = bitTokenstring ;
			}
		}

		public delegate void InsertTokenEventHandler( object sender, InsertTokenEventArgs args ) ;

		/// <summary>
		/// The explicit accessors store subscribers in the private delegate field that
		/// OnInsertToken invokes.
		/// </summary>
		public event InsertTokenEventHandler InsertToken
		{
			add
			{
				this.InsertTokenEventHandlerDelegate += value ;
			}

			remove
			{
				this.InsertTokenEventHandlerDelegate -= value ;
			}
		}

		private InsertTokenEventHandler InsertTokenEventHandlerDelegate;

		/// <summary>
		/// Per-row data kept in each list item's Tag. SelectTheToken casts the Tag back to this
		/// type, so every row added to the list must carry one.
		/// </summary>
		private class TokenItemData
		{
			public string TokenString ;
			public int MaxSuffixLength ;
			public string SuffixMessage ;
		}

		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		protected virtual void OnInsertToken(InsertTokenEventArgs e)
		{
			if( InsertTokenEventHandlerDelegate != null )
				InsertTokenEventHandlerDelegate( this, e );
		}

		/// <summary>
		/// State shared between selection and insertion. It holds the chosen token name, the last
		/// accepted suffix value, and the selected token's suffix limit, which also bounds what the
		/// suffix box accepts.
		/// </summary>
		private string selectedToken = string.Empty;
		private int suffixLength;
		private int maxSuffixLength;

		private System.Windows.Forms.TextBox tb_SuffixLength;
		private System.Windows.Forms.ListView lvwTokens;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.Label lb_SuffixDiscription;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Parallel arrays: each description describes the token at the same index, so both arrays
		/// must keep the same length and order.
		/// </summary>
		private string[] tokenValues = new string[] { "D_CLSIM", "S_CLSIM", "PITCH", "ROLL", "IMWT", "IMCAP", "CRC", "NTEP", "MU_FAIRBANKS", "OU_ISHIDA", "S_ISHIDA", "S_RINSTRUM", "TT_SCT2200", "M_SCT2200", "FALLBACK" } ;
		private string[] tokenDescriptions = new string[] { "Any Char CLS", "Status for CLS", "5-Digit Pitch CLS", "5-Digit Roll CLS", "7-Digit IM Weight CLS", "IM Capture Mode CLS", "CRC for CLS", "NTEP Value CLS", "Mode/Unit Fairbanks", "Over/UnderLoad Ishida", "Status Ishida", "Status Rinstrum", "Tare Type SCT2200", "Mode SCT2200", "Special Fallback Token"} ;

		public TokensOtherControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			SetStyle( ControlStyles.SupportsTransparentBackColor, true ) ;

			LoadTokens() ;
			// Starts with no selection, so insertion is disabled and the suffix label and box are
			// hidden.
			btnInsert.Enabled = false ;
			SetSuffixLength( string.Empty, 0 ) ;
		}

		private void LoadTokens()
		{
			lvwTokens.Items.Clear() ;

			int tokenindex = 0 ;
			// The loop reads by tokenindex rather than the loop variable, so a description array
			// shorter than tokenValues throws IndexOutOfRangeException.
			foreach( string token in tokenValues )
			{
				ListViewItem newitem = lvwTokens.Items.Add( tokenValues[ tokenindex ] ) ;
				newitem.SubItems.Add( tokenDescriptions[ tokenindex ] ) ;

				TokenItemData tid = new TokenItemData() ;
				tid.TokenString = tokenValues[ tokenindex ] ;
				tid.MaxSuffixLength = 0 ;
				tid.SuffixMessage = string.Empty;

				newitem.Tag = tid ;

				tokenindex++ ;
			}
		}

		/// <summary>
		/// A limit below 1 hides the suffix controls. Otherwise the prompt is shown and the box is
		/// reset to "1", which the TextChanged handler then stores as the suffix.
		/// </summary>
		private void SetSuffixLength( string message, int maxSuffix )
		{
			maxSuffixLength = maxSuffix ;
			if( maxSuffix < 1 )
			{
				lb_SuffixDiscription.Visible = false ;
				tb_SuffixLength.Visible = false ;
			}
			else
			{
				lb_SuffixDiscription.Visible = true ;
				tb_SuffixLength.Visible = true ;
				lb_SuffixDiscription.Text = message ;
				tb_SuffixLength.Text = "1";
			}
		}

		/// <summary>
		/// With MultiSelect off, only the first selected item matters. Clearing the selection
		/// returns the button to a disabled "Insert".
		/// </summary>
		private void SelectTheToken()
		{
			if( lvwTokens.SelectedItems.Count > 0 )
			{
				ListViewItem item = lvwTokens.SelectedItems[ 0 ] ;
				TokenItemData data = (TokenItemData)item.Tag ;
				selectedToken = data.TokenString ;
				SetSuffixLength( data.SuffixMessage, data.MaxSuffixLength ) ;
				btnInsert.Text = "Insert <" + selectedToken + ">" ;
				btnInsert.Enabled = true ;
			}
			else
			{
				selectedToken = string.Empty ;
				btnInsert.Text = "Insert" ;
				btnInsert.Enabled = false ;
			}
		}

		/// <summary>
		/// Builds "&lt;" + name + optional suffix + "&gt;". A suffix of 1 is left out, so with a
		/// limit of 99, a value of 5 for token X gives "&lt;X5&gt;" and a value of 1 gives
		/// "&lt;X&gt;".
		/// </summary>
		private void InsertTheToken()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder( 20 ) ;
			sb.Append( "<" ) ;
			sb.Append( selectedToken ) ;
			if( (maxSuffixLength > 0) && (suffixLength > 1) )
				sb.Append( suffixLength.ToString() ) ;

			string token = sb.ToString() + ">" ;
			OnInsertToken( new InsertTokenEventArgs( token ) ) ;
		}

		private void lvwBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SelectTheToken() ;
		}

		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			InsertTheToken() ;
		}

		/// <summary>
		/// Refreshes the selection state before inserting, so the emitted token matches the row
		/// that was double-clicked.
		/// </summary>
		private void lvwTokens_DoubleClick(object sender, System.EventArgs e)
		{
			SelectTheToken() ;
			InsertTheToken() ;
		}

		/// <summary>
		/// Accepts whole numbers from 1 to maxSuffixLength. Anything else, including empty or
		/// non-numeric text that makes int.Parse throw, restores the last accepted value and
		/// selects it. For example, with a limit of 99, typing 150 reverts to the previous value.
		/// </summary>
		private void tb_SuffixLength_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				int tempint = int.Parse( tb_SuffixLength.Text, System.Globalization.CultureInfo.CurrentCulture ) ;
				if( (tempint > maxSuffixLength) || (tempint < 1) )
				{
					tb_SuffixLength.Text = suffixLength.ToString() ;
					tb_SuffixLength.SelectAll() ;
				}
				else
				{
					suffixLength = tempint ;
				}
			}
			catch
			{
				tb_SuffixLength.Text = suffixLength.ToString() ;
				tb_SuffixLength.SelectAll() ;
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tb_SuffixLength = new System.Windows.Forms.TextBox();
			this.lvwTokens = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.btnInsert = new System.Windows.Forms.Button();
			this.lb_SuffixDiscription = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// tb_SuffixLength
			// 
			this.tb_SuffixLength.Location = new System.Drawing.Point(263, 130);
			this.tb_SuffixLength.Name = "tb_SuffixLength";
			this.tb_SuffixLength.Size = new System.Drawing.Size(166, 20);
			this.tb_SuffixLength.TabIndex = 13;
			this.tb_SuffixLength.TextChanged += new System.EventHandler(this.tb_SuffixLength_TextChanged);
			// 
			// lvwTokens
			// 
			this.lvwTokens.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.lvwTokens.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwTokens.FullRowSelect = true;
			this.lvwTokens.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwTokens.HideSelection = false;
			this.lvwTokens.Location = new System.Drawing.Point(0, 0);
			this.lvwTokens.MultiSelect = false;
			this.lvwTokens.Name = "lvwTokens";
			this.lvwTokens.Size = new System.Drawing.Size(250, 264);
			this.lvwTokens.TabIndex = 11;
			this.lvwTokens.UseCompatibleStateImageBehavior = false;
			this.lvwTokens.View = System.Windows.Forms.View.Details;
			this.lvwTokens.SelectedIndexChanged += new System.EventHandler(this.lvwBits_SelectedIndexChanged);
			this.lvwTokens.DoubleClick += new System.EventHandler(this.lvwTokens_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Token";
			this.columnHeader1.Width = 90;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Description";
			this.columnHeader2.Width = 133;
			// 
			// btnInsert
			// 
			this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnInsert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnInsert.Location = new System.Drawing.Point(263, 225);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(166, 32);
			this.btnInsert.TabIndex = 10;
			this.btnInsert.Text = "Insert";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// lb_SuffixDiscription
			// 
			this.lb_SuffixDiscription.Location = new System.Drawing.Point(262, 106);
			this.lb_SuffixDiscription.Name = "lb_SuffixDiscription";
			this.lb_SuffixDiscription.Size = new System.Drawing.Size(166, 21);
			this.lb_SuffixDiscription.TabIndex = 12;
			this.lb_SuffixDiscription.Text = "Message:";
			this.lb_SuffixDiscription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TokensOtherControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tb_SuffixLength);
			this.Controls.Add(this.lvwTokens);
			this.Controls.Add(this.btnInsert);
			this.Controls.Add(this.lb_SuffixDiscription);
			this.Name = "TokensOtherControl";
			this.Size = new System.Drawing.Size(440, 264);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
