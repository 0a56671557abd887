/*
 * A WinForms user control with three matching groups (space, tab, new line), each made of a text
 * box, an inverted scroll bar and an Insert button. Edits to a text box are parsed and held to
 * 1–99, and the last valid count is kept in a per-group field. The scroll bar mirrors that count
 * as 100 minus its value, and scrolling writes the count back into the text box, which runs
 * validation again. Insert builds a token such as "<SP>" or "<TAB5>" from the text box and raises
 * InsertToken.
 */
namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	
	public class SpaceTabNewLineEditorControl : UserControl
	{
		private ToolTip						toolTip1;
		private Button						uxSpaceInsert;
		private GroupBox					uxSpaceGroup;
		private VScrollBar					uxSpaceScroll;
		private TextBox						uxSpaces;
		private GroupBox					uxTabGroup;
		private TextBox						uxTabs;
		private Button						uxTabInsert;
		private GroupBox					uxNewLineGroup;
		private TextBox						uxNewLines;
		private Button						uxNewLineInsert;
		private VScrollBar					uxTabScroll;
		private VScrollBar					uxNewLineScroll;
		private IContainer					components;
		/// <summary>
		/// Last valid count for each group; starts at 1 to match the text boxes' initial "1" and is
		/// restored whenever a text box holds unusable input.
		/// </summary>
		private int							testSpaces = 1;
		private int							testTabs = 1;
		private int							testNewLines = 1;
		
		public SpaceTabNewLineEditorControl()
		{
			InitializeComponent();
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.uxSpaceInsert = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.uxSpaceGroup = new System.Windows.Forms.GroupBox();
			this.uxSpaceScroll = new System.Windows.Forms.VScrollBar();
			this.uxSpaces = new System.Windows.Forms.TextBox();
			this.uxTabGroup = new System.Windows.Forms.GroupBox();
			this.uxTabScroll = new System.Windows.Forms.VScrollBar();
			this.uxTabs = new System.Windows.Forms.TextBox();
			this.uxTabInsert = new System.Windows.Forms.Button();
			this.uxNewLineGroup = new System.Windows.Forms.GroupBox();
			this.uxNewLineScroll = new System.Windows.Forms.VScrollBar();
			this.uxNewLines = new System.Windows.Forms.TextBox();
			this.uxNewLineInsert = new System.Windows.Forms.Button();
			this.uxSpaceGroup.SuspendLayout();
			this.uxTabGroup.SuspendLayout();
			this.uxNewLineGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// uxSpaceInsert
			// 
			this.uxSpaceInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uxSpaceInsert.Location = new System.Drawing.Point(312, 24);
			this.uxSpaceInsert.Name = "uxSpaceInsert";
			this.uxSpaceInsert.Size = new System.Drawing.Size(90, 30);
			this.uxSpaceInsert.TabIndex = 6;
			this.uxSpaceInsert.Text = "Insert";
			this.uxSpaceInsert.Click += new System.EventHandler(this.uxSpaceInsert_Click);
			// 
			// uxSpaceGroup
			// 
			this.uxSpaceGroup.BackColor = System.Drawing.SystemColors.Control;
			this.uxSpaceGroup.Controls.Add(this.uxSpaceScroll);
			this.uxSpaceGroup.Controls.Add(this.uxSpaces);
			this.uxSpaceGroup.Controls.Add(this.uxSpaceInsert);
			this.uxSpaceGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.uxSpaceGroup.Location = new System.Drawing.Point(8, 16);
			this.uxSpaceGroup.Name = "uxSpaceGroup";
			this.uxSpaceGroup.Size = new System.Drawing.Size(416, 72);
			this.uxSpaceGroup.TabIndex = 14;
			this.uxSpaceGroup.TabStop = false;
			this.uxSpaceGroup.Text = "Space";
			// 
			// uxSpaceScroll
			// 
			this.uxSpaceScroll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.uxSpaceScroll.LargeChange = 1;
			this.uxSpaceScroll.Location = new System.Drawing.Point(112, 32);
			this.uxSpaceScroll.Maximum = 99;
			this.uxSpaceScroll.Minimum = 1;
			this.uxSpaceScroll.Name = "uxSpaceScroll";
			this.uxSpaceScroll.Size = new System.Drawing.Size(16, 20);
			this.uxSpaceScroll.TabIndex = 1;
			this.uxSpaceScroll.Value = 99;
			this.uxSpaceScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.uxSpaceScroll_Scroll);
			// 
			// uxSpaces
			// 
			this.uxSpaces.Location = new System.Drawing.Point(8, 32);
			this.uxSpaces.Name = "uxSpaces";
			this.uxSpaces.Size = new System.Drawing.Size(96, 21);
			this.uxSpaces.TabIndex = 0;
			this.uxSpaces.Text = "1";
			this.uxSpaces.TextChanged += new System.EventHandler(this.uxSpaces_TextChanged);
			// 
			// uxTabGroup
			// 
			this.uxTabGroup.BackColor = System.Drawing.SystemColors.Control;
			this.uxTabGroup.Controls.Add(this.uxTabScroll);
			this.uxTabGroup.Controls.Add(this.uxTabs);
			this.uxTabGroup.Controls.Add(this.uxTabInsert);
			this.uxTabGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.uxTabGroup.Location = new System.Drawing.Point(8, 96);
			this.uxTabGroup.Name = "uxTabGroup";
			this.uxTabGroup.Size = new System.Drawing.Size(416, 72);
			this.uxTabGroup.TabIndex = 15;
			this.uxTabGroup.TabStop = false;
			this.uxTabGroup.Text = "Tab";
			// 
			// uxTabScroll
			// 
			this.uxTabScroll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.uxTabScroll.LargeChange = 1;
			this.uxTabScroll.Location = new System.Drawing.Point(112, 32);
			this.uxTabScroll.Maximum = 99;
			this.uxTabScroll.Minimum = 1;
			this.uxTabScroll.Name = "uxTabScroll";
			this.uxTabScroll.Size = new System.Drawing.Size(16, 20);
			this.uxTabScroll.TabIndex = 1;
			this.uxTabScroll.Value = 99;
			this.uxTabScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.uxTabScroll_Scroll);
			// 
			// uxTabs
			// 
			this.uxTabs.Location = new System.Drawing.Point(8, 32);
			this.uxTabs.Name = "uxTabs";
			this.uxTabs.Size = new System.Drawing.Size(96, 21);
			this.uxTabs.TabIndex = 0;
			this.uxTabs.Text = "1";
			this.uxTabs.TextChanged += new System.EventHandler(this.uxTabs_TextChanged);
			// 
			// uxTabInsert
			// 
			this.uxTabInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uxTabInsert.Location = new System.Drawing.Point(312, 24);
			this.uxTabInsert.Name = "uxTabInsert";
			this.uxTabInsert.Size = new System.Drawing.Size(90, 30);
			this.uxTabInsert.TabIndex = 6;
			this.uxTabInsert.Text = "Insert";
			this.uxTabInsert.Click += new System.EventHandler(this.uxTabInsert_Click);
			// 
			// uxNewLineGroup
			// 
			this.uxNewLineGroup.BackColor = System.Drawing.SystemColors.Control;
			this.uxNewLineGroup.Controls.Add(this.uxNewLineScroll);
			this.uxNewLineGroup.Controls.Add(this.uxNewLines);
			this.uxNewLineGroup.Controls.Add(this.uxNewLineInsert);
			this.uxNewLineGroup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.uxNewLineGroup.Location = new System.Drawing.Point(8, 176);
			this.uxNewLineGroup.Name = "uxNewLineGroup";
			this.uxNewLineGroup.Size = new System.Drawing.Size(416, 72);
			this.uxNewLineGroup.TabIndex = 16;
			this.uxNewLineGroup.TabStop = false;
			this.uxNewLineGroup.Text = "New Line";
			// 
			// uxNewLineScroll
			// 
			this.uxNewLineScroll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.uxNewLineScroll.LargeChange = 1;
			this.uxNewLineScroll.Location = new System.Drawing.Point(112, 32);
			this.uxNewLineScroll.Maximum = 99;
			this.uxNewLineScroll.Minimum = 1;
			this.uxNewLineScroll.Name = "uxNewLineScroll";
			this.uxNewLineScroll.Size = new System.Drawing.Size(16, 20);
			this.uxNewLineScroll.TabIndex = 1;
			this.uxNewLineScroll.Value = 99;
			this.uxNewLineScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.uxNewLineScroll_Scroll);
			// 
			// uxNewLines
			// 
			this.uxNewLines.Location = new System.Drawing.Point(8, 32);
			this.uxNewLines.Name = "uxNewLines";
			this.uxNewLines.Size = new System.Drawing.Size(96, 21);
			this.uxNewLines.TabIndex = 0;
			this.uxNewLines.Text = "1";
			this.uxNewLines.TextChanged += new System.EventHandler(this.uxNewLines_TextChanged);
			// 
			// uxNewLineInsert
			// 
			this.uxNewLineInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uxNewLineInsert.Location = new System.Drawing.Point(312, 24);
			this.uxNewLineInsert.Name = "uxNewLineInsert";
			this.uxNewLineInsert.Size = new System.Drawing.Size(90, 30);
			this.uxNewLineInsert.TabIndex = 6;
			this.uxNewLineInsert.Text = "Insert";
			this.uxNewLineInsert.Click += new System.EventHandler(this.uxNewLineInsert_Click);
			// 
			// SpaceTabNewLineEditorControl
			// 
			this.Controls.Add(this.uxNewLineGroup);
			this.Controls.Add(this.uxTabGroup);
			this.Controls.Add(this.uxSpaceGroup);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Name = "SpaceTabNewLineEditorControl";
			this.Size = new System.Drawing.Size(440, 264);
			this.uxSpaceGroup.ResumeLayout(false);
			this.uxTabGroup.ResumeLayout(false);
			this.uxNewLineGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Custom accessors keep subscribers in the private delegate field declared further down.
		/// </summary>
		public event InsertTokenEventHandler InsertToken
		{
			add    { InsertTokenEventHandlerDelegate += value; }
			remove { InsertTokenEventHandlerDelegate -= value; }
		}
		
		protected virtual void OnInsertToken(InsertTokenEventArgs e)
		{
			// With no subscribers the delegate is null, and invoking it would throw.
			if(InsertTokenEventHandlerDelegate != null)
			{
				InsertTokenEventHandlerDelegate(this, e);
			}
		}

		public class InsertTokenEventArgs : EventArgs
		{
			public readonly string token;
			public InsertTokenEventArgs(string tokenString)
			{
				token = tokenString;
			}
		}
		public delegate void InsertTokenEventHandler(object sender, InsertTokenEventArgs args);
		private InsertTokenEventHandler InsertTokenEventHandlerDelegate;

		private void uxSpaceInsert_Click(object sender, System.EventArgs e)
		{
			StringBuilder	sb = new StringBuilder(100);
			
			sb.Append("<");
			sb.Append("SP");
			// A count of "1" adds no digits, so one space gives "<SP>" while 12 gives "<SP12>".
			if(uxSpaces.Text != "1")
			{
				sb.Append(uxSpaces.Text);
			}
			sb.Append(">");
			OnInsertToken(new InsertTokenEventArgs(sb.ToString()));
		}

		private void uxSpaces_TextChanged(object sender, System.EventArgs e)
		{
			int	i;
			
			try
			{
				// Empty or non-numeric text makes Parse throw, which the catch below handles the
				// same way as an out-of-range number.
				i = int.Parse(uxSpaces.Text, System.Globalization.CultureInfo.CurrentCulture);
				if((i > 99) || (i < 1))
				{
					// Putting the old count back raises TextChanged again, and that nested call
					// parses the restored value and stores it.
					uxSpaces.Text = testSpaces.ToString();
					uxSpaces.SelectAll();
				}
				else
				{
					testSpaces = i;
				}
			}
			catch
			{
				uxSpaces.Text = testSpaces.ToString();
				uxSpaces.SelectAll();
			}
			
			// The scroll bar is inverted: count 1 maps to value 99 and count 99 to value 1, so the
			// up arrow raises the count.
			uxSpaceScroll.Value = 100 - testSpaces;
		}

		private void uxSpaceScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Setting Text triggers uxSpaces_TextChanged, which validates and syncs the bar; for
			// example, value 95 becomes text "5".
			uxSpaces.Text = (100 - uxSpaceScroll.Value).ToString();
		}

		private void uxTabInsert_Click(object sender, System.EventArgs e)
		{
			StringBuilder	sb = new StringBuilder(100);
			
			sb.Append("<");
			sb.Append("TAB");
			// Same rule as spaces: a count of 1 gives "<TAB>", and 3 gives "<TAB3>".
			if(uxTabs.Text != "1")
			{
				sb.Append(uxTabs.Text);
			}
			sb.Append(">");
			OnInsertToken(new InsertTokenEventArgs(sb.ToString()));
		}

		private void uxTabs_TextChanged(object sender, System.EventArgs e)
		{
			int	i;
			
			try
			{
				i = int.Parse(uxTabs.Text, System.Globalization.CultureInfo.CurrentCulture);
				// Same 1–99 rule as spaces, using testTabs as the fallback.
				if((i > 99) || (i < 1))
				{
					uxTabs.Text = testTabs.ToString();
					uxTabs.SelectAll();
				}
				else
				{
					testTabs = i;
				}
			}
			catch
			{
				uxTabs.Text = testTabs.ToString();
				uxTabs.SelectAll();
			}
			
			uxTabScroll.Value = 100 - testTabs;
		}

		private void uxTabScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			uxTabs.Text = (100 - uxTabScroll.Value).ToString();
		}

		private void uxNewLineInsert_Click(object sender, System.EventArgs e)
		{
			StringBuilder	sb = new StringBuilder(100);
			
			sb.Append("<");
			sb.Append("NL");
			// A count of 1 gives "<NL>", and 2 gives "<NL2>".
			if(uxNewLines.Text != "1")
			{
				sb.Append(uxNewLines.Text);
			}
			sb.Append(">");
			OnInsertToken(new InsertTokenEventArgs(sb.ToString()));
		}

		private void uxNewLines_TextChanged(object sender, System.EventArgs e)
		{
			int	i;
			
			try
			{
				i = int.Parse(uxNewLines.Text, System.Globalization.CultureInfo.CurrentCulture);
				// Same 1–99 rule, using testNewLines as the fallback.
				if((i > 99) || (i < 1))
				{
					uxNewLines.Text = testNewLines.ToString();
					uxNewLines.SelectAll();
				}
				else
				{
					testNewLines = i;
				}
			}
			catch
			{
				uxNewLines.Text = testNewLines.ToString();
				uxNewLines.SelectAll();
			}
			
			uxNewLineScroll.Value = 100 - testNewLines;
		}

		private void uxNewLineScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Goes through uxNewLines_TextChanged, which keeps the text and bar in step.
			uxNewLines.Text = (100 - uxNewLineScroll.Value).ToString();
		}
	}
}
