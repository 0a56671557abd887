namespace EVTADOR.Revolution.rev682.v114.Scale
{
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;

    #pragma warning disable CS0436
    
    public partial class ScalesControl
    {
        private void tb_SERIALSCALE_KEYS_KSOFT1_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KSOFT1");
        }
        private void tb_SERIALSCALE_KEYS_KSOFT1_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KSOFT1");
        }
        private void tb_SERIALSCALE_KEYS_KSOFT2_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KSOFT2");
        }
        private void tb_SERIALSCALE_KEYS_KSOFT2_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KSOFT2");
        }
        private void tb_SERIALSCALE_KEYS_KSOFT3_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KSOFT3");
        }
        private void tb_SERIALSCALE_KEYS_KSOFT3_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KSOFT3");
        }
        private void tb_SERIALSCALE_KEYS_KSOFT4_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KSOFT4");
        }
        private void tb_SERIALSCALE_KEYS_KSOFT4_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KSOFT4");
        }
        private void tb_SERIALSCALE_KEYS_KSOFT5_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KSOFT5");
        }
        private void tb_SERIALSCALE_KEYS_KSOFT5_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KSOFT5");
        }
        private void tb_SERIALSCALE_KEYS_K0_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.K0");
        }
        private void tb_SERIALSCALE_KEYS_K0_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.K0");
        }
        private void tb_SERIALSCALE_KEYS_K1_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.K1");
        }
        private void tb_SERIALSCALE_KEYS_K1_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.K1");
        }
        private void tb_SERIALSCALE_KEYS_K2_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.K2");
        }
        private void tb_SERIALSCALE_KEYS_K2_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.K2");
        }
        private void tb_SERIALSCALE_KEYS_K3_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.K3");
        }
        private void tb_SERIALSCALE_KEYS_K3_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.K3");
        }
        private void tb_SERIALSCALE_KEYS_K4_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.K4");
        }
        private void tb_SERIALSCALE_KEYS_K4_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.K4");
        }
        private void tb_SERIALSCALE_KEYS_K5_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.K5");
        }
        private void tb_SERIALSCALE_KEYS_K5_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.K5");
        }
        private void tb_SERIALSCALE_KEYS_K6_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.K6");
        }
        private void tb_SERIALSCALE_KEYS_K6_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.K6");
        }
        private void tb_SERIALSCALE_KEYS_K7_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.K7");
        }
        private void tb_SERIALSCALE_KEYS_K7_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.K7");
        }
        private void tb_SERIALSCALE_KEYS_K8_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.K8");
        }
        private void tb_SERIALSCALE_KEYS_K8_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.K8");
        }
        private void tb_SERIALSCALE_KEYS_K9_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.K9");
        }
        private void tb_SERIALSCALE_KEYS_K9_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.K9");
        }
        private void tb_SERIALSCALE_KEYS_KDOT_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KDOT");
        }
        private void tb_SERIALSCALE_KEYS_KDOT_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KDOT");
        }
        private void tb_SERIALSCALE_KEYS_KCLR_TextChanged(object sender, System.EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "SERIALSCALE.KEYS.KCLR");
        }
        private void tb_SERIALSCALE_KEYS_KCLR_Leave(object sender, System.EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "SERIALSCALE.KEYS.KCLR");
        }

        private void InsertToken(String token)
        {
            tb_SERIALSCALE_CUSTOM.SelectedText = token;
        }

        private void ChildController(ChildEditorStates state )
        {
            btn_ASCIIToken.BackColor = Color.Transparent;
            btn_CommonTokens.BackColor = Color.Transparent;
            btn_BitToken.BackColor = Color.Transparent;
            btn_OtherTokens.BackColor = Color.Transparent;
            btn_WeightToken.BackColor = Color.Transparent;

            switch (state)
            {
                case ChildEditorStates.Ascii:
                    asciiEditorControl = new AsciiEditorControl()
                    {
                        Location = new System.Drawing.Point(18, 120),
                        Size = new System.Drawing.Size(440,264),
                        BackColor = Color.Transparent
                    };

                    tabPage14.Controls.Add(asciiEditorControl);
                    asciiEditorControl.Parent = tabPage14;
    				asciiEditorControl.InsertValue += new AsciiEditorControl.InsertValueEventHandler(asciiEditorControl_InsertValue);
                    btn_ASCIIToken.BackColor = Color.Gainsboro;
                    break;
                case ChildEditorStates.Bits:
                    bitEditor = new BitEditorControl()
                    {
                        Location = new System.Drawing.Point(18, 120),
                        Size = new System.Drawing.Size(440, 264),
                        BackColor = Color.Transparent
                    };
                    tabPage14.Controls.Add(bitEditor);
                    bitEditor.Parent = tabPage14;
                    bitEditor.InsertToken += new BitEditorControl.InsertTokenEventHandler(bitEditorControl_InsertToken);
                    btn_BitToken.BackColor = Color.Gainsboro;
                    break;
                case ChildEditorStates.Weight:
                    weightEditor = new WeightEditorControl()
                    {
                        Location = new System.Drawing.Point(18, 120),
                        Size = new System.Drawing.Size(440, 264),
                        BackColor = Color.Transparent
                    };
                    tabPage14.Controls.Add(weightEditor);
                    weightEditor.Parent = tabPage14;
                    weightEditor.InsertToken += new WeightEditorControl.InsertTokenEventHandler(weightEditorControl_InsertToken);
                    btn_WeightToken.BackColor = Color.Gainsboro;
                    break;
                case ChildEditorStates.TokenCommon:
                    tokenStandardEditor = new TokensStandardControl()
                    {
                        Location = new System.Drawing.Point(18, 120),
                        Size = new System.Drawing.Size(440,264),
                        BackColor = Color.Transparent
                    };
                    tabPage14.Controls.Add(bitEditor);
                    tokenStandardEditor.Parent = tabPage14;
                    tokenStandardEditor.InsertToken += new TokensStandardControl.InsertTokenEventHandler(TokensStandardControl_InsertToken);
                    btn_CommonTokens.BackColor = Color.Gainsboro;
                    break;
                case ChildEditorStates.TokenOther:
                    tokenOtherEditor = new TokensOtherControl()
                    {
                        Location = new System.Drawing.Point(18, 120),
                        Size = new System.Drawing.Size(440,264),
                        BackColor = Color.Transparent
                    };
                    tabPage14.Controls.Add(bitEditor);
                    tokenOtherEditor.Parent = tabPage14;
                    tokenOtherEditor.InsertToken += new TokensOtherControl.InsertTokenEventHandler(TokensOtherControl_InsertToken);
                    btn_OtherTokens.BackColor = Color.Gainsboro;
                    break;
                default:
                    if (asciiEditorControl != null)
                    {
                        asciiEditorControl.InsertValue -= new AsciiEditorControl.InsertValueEventHandler(asciiEditorControl_InsertValue);
                        asciiEditorControl.Hide();
                        asciiEditorControl.Dispose();
                        asciiEditorControl = null;
                    }
                    if (weightEditor != null)
                    {
                        weightEditor.InsertToken -= new WeightEditorControl.InsertTokenEventHandler(weightEditorControl_InsertToken);
                        weightEditor.Hide();
                        weightEditor.Dispose();
                        weightEditor = null;
                    }
                    if (bitEditor != null)
                    {
                        bitEditor.InsertToken -= new BitEditorControl.InsertTokenEventHandler(bitEditorControl_InsertToken);
                        bitEditor.Hide();
                        bitEditor.Dispose();
                        bitEditor = null;
                    }
                    if(tokenStandardEditor != null)
                    {
                        tokenStandardEditor.InsertToken -= new TokensStandardControl.InsertTokenEventHandler(TokensStandardControl_InsertToken);
                        tokenStandardEditor.Hide();
                        tokenStandardEditor.Dispose();
                        tokenStandardEditor = null;
                    }
                    if (tokenOtherEditor != null)
                    {
                        tokenOtherEditor.InsertToken -= new TokensOtherControl.InsertTokenEventHandler(TokensOtherControl_InsertToken);
                        tokenOtherEditor.Hide();
                        tokenOtherEditor.Dispose();
                        tokenOtherEditor = null;
                    }
                    break;
            }
            tb_SERIALSCALE_CUSTOM.Focus();
        }

        private void asciiEditorControl_InsertValue(Object sender, AsciiEditorControl.InsertValueEventArgs args)
        {
			InsertToken(String.Format("<{0:000}>", args.asciiValue));
            tb_SERIALSCALE_CUSTOM.Focus();
        }

        private void weightEditorControl_InsertToken(Object sender, WeightEditorControl.InsertTokenEventArgs args)
        {
            InsertToken(args.weightToken);
            tb_SERIALSCALE_CUSTOM.Focus();
        }

        private void bitEditorControl_InsertToken(Object sender, BitEditorControl.InsertTokenEventArgs args)
        {
            InsertToken(args.bitToken);
            tb_SERIALSCALE_CUSTOM.Focus();
        }

        private void TokensStandardControl_InsertToken(Object sender, TokensStandardControl.InsertTokenEventArgs args)
        {
            InsertToken(args.tokenStandard);
            tb_SERIALSCALE_CUSTOM.Focus();
        }

        private void TokensOtherControl_InsertToken(Object sender, TokensOtherControl.InsertTokenEventArgs args)
        {
            InsertToken(args.tokenOther);
            tb_SERIALSCALE_CUSTOM.Focus();
        }

        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (tabControl1.SelectedIndex == 2)
            {
                tb_SERIALSCALE_CUSTOM.Focus();
            }

        }

        private void SERIALSCALE_CUSTOM_KeyDown(object sender, KeyEventArgs e)
        {

            if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                e.Handled = true;
            }

        }
        private void SERIALSCALE_CUSTOM_KeyUp(object sender, KeyEventArgs e)
        {
           
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                e.Handled = true;
            }
        }
        private void SERIALSCALE_CUSTOM_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') // Enter key 
            {

                e.Handled = true;
            }

        }
        private void btn_WeightToken_Click(object sender, EventArgs e)
        {
            ChildController(ChildEditorStates.None);
            ChildController(ChildEditorStates.Weight);
        }

        private void btn_CommonTokens_Click(object sender, EventArgs e)
        {
            ChildController(ChildEditorStates.None);
            ChildController(ChildEditorStates.TokenCommon);
        }

        private void btn_ASCIIToken_Click(object sender, EventArgs e)
        {
            ChildController(ChildEditorStates.None);
            ChildController(ChildEditorStates.Ascii);
        }

        private void btn_BitToken_Click(object sender, EventArgs e)
        {
            ChildController(ChildEditorStates.None);
            ChildController(ChildEditorStates.Bits);
        }

        private void btn_OtherTokens_Click(object sender, EventArgs e)
        {
            ChildController(ChildEditorStates.None);
            ChildController(ChildEditorStates.TokenOther);
        }
    }
}

#pragma warning restore CS0436
