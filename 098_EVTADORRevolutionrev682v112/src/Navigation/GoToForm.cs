/*
 * Builds a modal dialog showing the indicator's configuration areas as a two-level tree and
 * returns the feature the user picks. The constructor fills the tree once; section headers carry
 * SECTION_ID in their Tag and items carry an IndicatorFeature. Selecting an item stores it in
 * SelectedFeature and enables OK. Double-click or OK then close the dialog with DialogResult.OK,
 * and the caller reads SelectedFeature.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;


namespace EVTADOR.Revolution.rev682.v112.Navigation
{
    public partial class GoToForm : Form
    {
        #region Data Members

        /// <summary>
        /// Tag value that marks a section header, so the handlers can tell headers from selectable
        /// items.
        /// </summary>
        const int SECTION_ID = -1;

        /// <summary>
        /// Counts the icons that loaded successfully and gives the image index for the next item.
        /// </summary>
        int m_currentImageID;

        #endregion Data Members


        #region Construction

        public GoToForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must run after InitializeComponent, because it fills tvwSections and ImageList1,
            // which that call creates.
            LoadFeatures();
        }

        #endregion Construction



        #region Event Handlers

        void btnCancel_Click( object sender, System.EventArgs e )
        {
            // Close the form, do not modify anything.
            DialogResult = DialogResult.Cancel;
        }

        void btnOK_Click( object sender, System.EventArgs e )
        {
            // For a form shown with ShowDialog, setting DialogResult closes it.
            DialogResult = DialogResult.OK;
        }

        #endregion Event Handlers



        #region Methods

        /// <summary>
        /// Returns an item node whose Tag is the feature. If the icon loads, the counter goes up by
        /// one and the node uses the new value for both image indexes. If it fails, the error is
        /// traced, the counter stays the same and the node keeps its default image.
        /// </summary>
        TreeNode CreateNavigationItem( string Caption, IndicatorFeature Feature, string iconResourcePath )
        {
            Assembly resourceAssembly = this.GetType( ).Assembly;

            TreeNode tn = new TreeNode( Caption );
            tn.Tag = Feature;

            try
            {
                // Reads the icon from a resource embedded in this form's assembly, found by its
                // full manifest name.
                ImageList1.Images.Add( Image.FromStream( resourceAssembly.GetManifestResourceStream( iconResourcePath ) ) );
                m_currentImageID++;

                tn.ImageIndex = m_currentImageID;
                tn.SelectedImageIndex = m_currentImageID;
            }
            catch( Exception excep )
            {
                Trace.WriteLine( String.Format( "Can't read icon from resource stream:{0}", excep ) );
            }

            return tn;
        }

        void LoadFeatures( )
        {
            // BeginUpdate stops the tree from repainting while it is filled. EndUpdate lets it
            // repaint again.
            tvwSections.BeginUpdate();
            tvwSections.Nodes.Clear( );



            TreeNode tn1 = tvwSections.Nodes.Add( "Indicator" );

            // Headers get SECTION_ID rather than a feature, so they cannot be chosen.
            tn1.Tag = SECTION_ID;
            tn1.Nodes.Add( CreateNavigationItem( "Indicator Info", IndicatorFeature.IndicatorInfo, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.IndicatorInfoL.ico" ) );



            TreeNode tn2 = tvwSections.Nodes.Add( "Scale Configuration" );
            tn2.Tag = SECTION_ID;
            tn2.Nodes.Add( CreateNavigationItem( "Scale", IndicatorFeature.Scales, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.ScalesL.ico" ) );



            TreeNode tn3 = tvwSections.Nodes.Add( "Base Configuration" );
            tn3.Tag = SECTION_ID;
            tn3.Nodes.Add( CreateNavigationItem( "Program", IndicatorFeature.General, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.GeneralL.ico" ) );
            tn3.Nodes.Add( CreateNavigationItem( "Comm Ports", IndicatorFeature.Communications, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.CommL.ico" ) );
            tn3.Nodes.Add( CreateNavigationItem( "USB Comm", IndicatorFeature.UsbCommunications, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.CommL.ico" ) );
            tn3.Nodes.Add( CreateNavigationItem( "Ethernet TCP", IndicatorFeature.EthernetTCP, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.Network.ico" ) );
            tn3.Nodes.Add( CreateNavigationItem( "Digital Inputs", IndicatorFeature.DigitalIO, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.DigioL.ico" ) );
            tn3.Nodes.Add( CreateNavigationItem( "Analog Outputs", IndicatorFeature.AnalogOutput, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.AnalogOutputL.ico" ) );
            tn3.Nodes.Add( CreateNavigationItem( "Fieldbus", IndicatorFeature.Fieldbus, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.IndicatorInfoL.ico" ) );



            TreeNode tn4 = tvwSections.Nodes.Add( "Stream Formatting" );
            tn4.Tag = SECTION_ID;
            tn4.Nodes.Add( CreateNavigationItem( "Stream Editor", IndicatorFeature.StreamFormatting, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.StreamEditorL.ico" ) );



            TreeNode tn5 = tvwSections.Nodes.Add( "Ticket Formatting" );
            tn5.Tag = SECTION_ID;
            tn5.Nodes.Add( CreateNavigationItem( "Ticket Information", IndicatorFeature.TicketInfo, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.TicketInfoL.ico" ) );
            tn5.Nodes.Add( CreateNavigationItem( "Ticket Editor", IndicatorFeature.TicketEditor, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.TicketEditorL.ico" ) );



            TreeNode tn6 = tvwSections.Nodes.Add( "Setpoints" );
            tn6.Tag = SECTION_ID;
            tn6.Nodes.Add( CreateNavigationItem( "Setpoint Definition", IndicatorFeature.SetpointDefinition, "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.SetpointL.ico" ) );



            // resize form for visibility of tree
            int nodeCount = 0;
            // Counts all the visible rows: each header plus its direct children. The current tree
            // has 6 headers and 13 items, so 19 rows.
            foreach( TreeNode n in tvwSections.Nodes )
            {
                nodeCount++;
                nodeCount += n.Nodes.Count;
            }

            // Gives each row its item height plus 2 pixels. For example, (16 + 2) * 19 = 342. With
            // the designer's 240-pixel tree, that is an increase of 102.
            int newTreeHeight = ( tvwSections.ItemHeight + 2 ) * nodeCount;

            int increaseSize = newTreeHeight - tvwSections.Height;

            // The form and the tree only grow and never shrink. Because the form grows by the same
            // amount, the bottom-anchored buttons move down with it.
            if( increaseSize > 0 )
            {
                // resize form
                Size = new Size( Width, Height + increaseSize );
                // resize tree
                tvwSections.Size = new Size( tvwSections.Width, newTreeHeight );
            }


            tvwSections.EndUpdate( );

            // Done after EndUpdate so all the items are shown expanded. EnsureVisible then scrolls
            // the first header into view.
            tvwSections.ExpandAll( );
            tvwSections.Nodes[0].EnsureVisible();
        }

        #endregion Methods



        #region Properties

        /// <summary>
        /// Only meaningful after DialogResult.OK. It stays at its default until an item has been
        /// selected.
        /// </summary>
        public IndicatorFeature SelectedFeature { get; private set; }


        #endregion Properties


        #region tvwSections Event Handlers

        private void tvwSections_AfterSelect( object sender, TreeViewEventArgs e )
        {
            // do we have a section entry? Sections are behind SECTION_ID
            if( (int)e.Node.Tag != SECTION_ID )
            {
                // Stores the choice at selection time, so the OK and double-click paths do not
                // need to read the tree again.
                SelectedFeature = (IndicatorFeature)e.Node.Tag;

                btnOK.Enabled = true;
            }
            else
            {
                // Selecting a header disables OK, so a header can never be confirmed.
                btnOK.Enabled = false;
            }
        }

        void tvwSections_DoubleClick( object sender, System.EventArgs e )
        {
            // sections are not clickable
            if( (int)tvwSections.SelectedNode.Tag == SECTION_ID )
            {
                // Double-clicking a header does nothing, and the dialog stays open.
                return;
            }

            // OK the dialog
            DialogResult = DialogResult.OK;
            // Relies on AfterSelect having already stored SelectedFeature for this node.
            Close( );
        }

        #endregion tvwSections Event Handlers
    }
}
