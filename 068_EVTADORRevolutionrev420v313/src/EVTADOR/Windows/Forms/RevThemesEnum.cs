/*
 * Defines integer enums for themed control drawing: part enums name a piece of a control, state
 * enums name how that piece looks, and a few enums describe style settings such as border, fill,
 * glyph and background kind. Every member has an explicit value, so casting to int yields exactly
 * the number written here. Part and state values start at 1, while the style enums
 * (CONTENTALIGNMENT, BORDERTYPE, FILLTYPE, GLYPHTYPE, BGTYPE, GLYPHFONTSIZINGTYPE) start at 0.
 */
#define TRACE

using System.Windows.Forms;

namespace EVTADOR.Windows.Forms
{
#region UXTHEME Enums
	#region PART enums
		#region Button parts
    /// <summary>
    /// Part values run 1 to 5 without gaps, and the button state enums below also start at 1, so 0
    /// is not a member of any of them.
    /// </summary>
    public enum BUTTON_PARTS
	{			
        BP_PUSHBUTTON    = 1,
        BP_RADIOBUTTON   = 2,
        BP_CHECKBOX      = 3,
        BP_GROUPBOX      = 4,
        BP_USERBUTTON    = 5
	} ;
    /// <summary>
    /// States 1 to 4 use the same normal, hot, pressed, disabled order as the combo box, scroll bar
    /// and arrow state enums; PBS_DEFAULTED adds a fifth.
    /// </summary>
    public enum PUSHBUTTON_STATES
	{
		PBS_NORMAL       = 1,
		PBS_HOT          = 2,
		PBS_PRESSED      = 3,
		PBS_DISABLED     = 4,
		PBS_DEFAULTED    = 5
    };
    public enum GROUPBOX_STATES
	{
		GBS_NORMAL       = 1,
		GBS_DISABLED     = 2
	};
    /// <summary>
    /// Values come in blocks of four per check state (unchecked 1 to 4, checked 5 to 8, mixed 9 to
    /// 12), each ordered normal, hot, pressed, disabled, so value = 4 × block + look + 1 with
    /// zero-based indexes; checked (1) and hot (1) give 4 + 1 + 1 = 6, CBS_CHECKEDHOT.
    /// </summary>
    public enum CHECKBOX_STATES
	{
		CBS_UNCHECKEDNORMAL         = 1,
		CBS_UNCHECKEDHOT            = 2,
		CBS_UNCHECKEDPRESSED        = 3,
		CBS_UNCHECKEDDISABLED       = 4,
		CBS_CHECKEDNORMAL           = 5,
		CBS_CHECKEDHOT              = 6,
		CBS_CHECKEDPRESSED          = 7,
		CBS_CHECKEDDISABLED         = 8,
		CBS_MIXEDNORMAL             = 9,
		CBS_MIXEDHOT                = 10,
		CBS_MIXEDPRESSED            = 11,
		CBS_MIXEDDISABLED           = 12
	};
    /// <summary>
    /// Same block layout as CHECKBOX_STATES without the mixed block, so matching states have equal
    /// values in both enums, such as 6 for checked hot.
    /// </summary>
    public enum RADIOBUTTON_STATES
	{
		RBS_UNCHECKEDNORMAL         = 1,
		RBS_UNCHECKEDHOT            = 2,
		RBS_UNCHECKEDPRESSED        = 3,
		RBS_UNCHECKEDDISABLED       = 4,
		RBS_CHECKEDNORMAL           = 5,
		RBS_CHECKEDHOT              = 6,
		RBS_CHECKEDPRESSED          = 7,
		RBS_CHECKEDDISABLED         = 8
	} ;
#endregion		
#region Comboboxes
    public enum COMBOBOX_PARTS
	{				
		CP_DROPDOWNBUTTON           = 1
	} ;
    public enum COMBOBOX_STATES
	{
		CBXS_NORMAL                 = 1,
		CBXS_HOT                    = 2,
		CBXS_PRESSED                = 3,
		CBXS_DISABLED               = 4
	} ;
#endregion		
#region Explorer Bar
    public enum EXPLORERBAR_PARTS
	{
		EBP_HEADERBACKGROUND        = 1,
		EBP_HEADERCLOSE             = 2,
		EBP_HEADERPIN               = 3,
		EBP_IEBARMENU               = 4,
		EBP_NORMALGROUPBACKGROUND   = 5,
		EBP_NORMALGROUPCOLLAPSE     = 6,
		EBP_NORMALGROUPEXPAND       = 7,
		EBP_NORMALGROUPHEAD         = 8,
		EBP_SPECIALGROUPBACKGROUND  = 9,
		EBP_SPECIALGROUPCOLLAPSE    = 10,
		EBP_SPECIALGROUPEXPAND      = 11,
		EBP_SPECIALGROUPHEAD        = 12
	}	;

#endregion		
#region Combobox
    public enum CONTENTALIGNMENT
    {
        CA_LEFT                 = 0,
        CA_CENTER               = 1,
        CA_RIGHT                = 2
    };
    /// <summary>
    /// Four blocks of four, one per arrow direction in the order up, down, left, right, each
    /// ordered normal, hot, pressed, disabled; right (3) and pressed (2) give 4 × 3 + 2 + 1 = 15,
    /// ABS_RIGHTPRESSED.
    /// </summary>
    public enum ARROWBTN_STATES
    {
        ABS_UPNORMAL            = 1,
        ABS_UPHOT               = 2,
        ABS_UPPRESSED           = 3,
        ABS_UPDISABLED          = 4,
        ABS_DOWNNORMAL          = 5,
        ABS_DOWNHOT             = 6,
        ABS_DOWNPRESSED         = 7,
        ABS_DOWNDISABLED        = 8,
        ABS_LEFTNORMAL         = 9,
        ABS_LEFTHOT            = 10,
        ABS_LEFTPRESSED        = 11,
        ABS_LEFTDISABLED       = 12,
        ABS_RIGHTNORMAL        = 13,
        ABS_RIGHTHOT           = 14,
        ABS_RIGHTPRESSED       = 15,
        ABS_RIGHTDISABLED      = 16
    };
    public enum SCROLLBAR_STATES
    {
        SCRBS_NORMAL                = 1,
        SCRBS_HOT                   = 2,
        SCRBS_PRESSED               = 3,
        SCRBS_DISABLED              = 4
    };
#endregion		
#region TrackBars
    /// <summary>
    /// BORDERTYPE.BT_RECT and BGTYPE.BT_IMAGEFILE share the BT_ prefix and both equal 0, so qualify
    /// these members with their enum name when reading or comparing them.
    /// </summary>
    public enum BORDERTYPE
	{
		BT_RECT           = 0,
		BT_ROUNDRECT      = 1,
		BT_ELLIPSE        = 2
	} ;
    public enum FILLTYPE
	{
		FT_SOLID          = 0,
		FT_VERTGRADIENT   = 1,
		FT_HORZGRADIENT   = 2,
		FT_RADIALGRADIENT = 3,
		FT_TILEIMAGE      = 4
	} ;
    public enum GLYPHTYPE
	{
		GT_NONE             = 0,
		GT_IMAGEGLYPH       = 1,
		GT_FONTGLYPH        = 2
	} ;
    public enum BGTYPE
	{
		BT_IMAGEFILE        = 0,
		BT_BORDERFILL       = 1,
		BT_NONE             = 2
	} ;
    public enum GLYPHFONTSIZINGTYPE
	{
		GFST_NONE			= 0,
		GFST_SIZE           = 1,
		GFST_DPI            = 2
	} ;
	public enum TRACKBAR_PARTS
	{
		TKP_TRACK		             = 1,
		TKP_TRACKVERT                = 2,
		TKP_THUMB                    = 3,
		TKP_THUMBBOTTOM              = 4,
		TKP_THUMBTOP                 = 5,
		TKP_THUMBVERT                = 6,
		TKP_THUMBLEFT                = 7,
		TKP_THUMBRIGHT               = 8,
		TKP_TICS                     = 9,
		TKP_TICSVERT                 = 10
	} ;
	
#endregion		
#region Tab Control
    /// <summary>
    /// The top item parts 5 to 8 repeat the edge variants of 1 to 4 in the same order, so adding 4
    /// to TABP_TABITEMLEFTEDGE (2) gives TABP_TOPTABITEMLEFTEDGE (6).
    /// </summary>
    public enum TAB_PARTS
	{
		TABP_TABITEM                = 1,
		TABP_TABITEMLEFTEDGE        = 2,
		TABP_TABITEMRIGHTEDGE       = 3,
		TABP_TABITEMBOTHEDGE        = 4,
		TABP_TOPTABITEM             = 5,
		TABP_TOPTABITEMLEFTEDGE     = 6,
		TABP_TOPTABITEMRIGHTEDGE    = 7,
		TABP_TOPTABITEMBOTHEDGE     = 8,
		TABP_PANE                   = 9,
		TABP_BODY                   = 10
	} ;
    public enum TABITEM_STATES
	{
		TIS_NORMAL        = 1,
		TIS_HOT           = 2,
		TIS_SELECTED      = 3
	} ;
#endregion
#region Clocks
    public enum CLOCK_PARTS
	{
		CLP_TIME      = 1
	} ;
    public enum CLOCK_STATES
	{
		CLS_NORMAL    = 1
	} ;
#endregion		

#endregion 

	#region Captions
    public enum CAPTION_STATES
	{
        CS_ACTIVE				= 1,
        CS_INACTIVE				= 2,
        CS_DISABLED				= 3
	} ;

	#endregion	
	#region Frames
    public enum FRAME_STATES
	{
		FS_ACTIVE         = 1,
		FS_INACTIVE       = 2
	} ;
	#endregion	

	#region Close Button
    /// <summary>
    /// Shares the CBS_ prefix with CHECKBOX_STATES, so CBS_NORMAL here and CBS_UNCHECKEDNORMAL
    /// there are both 1; this enum says pushed where the others say pressed.
    /// </summary>
    public enum CLOSEBUTTON_STATES
	{
		CBS_NORMAL        = 1,
		CBS_HOT           = 2,
		CBS_PUSHED        = 3,
		CBS_DISABLED      = 4
	} ;
	#endregion	

	#region Edit

    public enum EDIT_PARTS
	{
		EP_EDITTEXT                 =  1,
        EP_CARET                    =  2
	} ;    
    
    public enum EDITTEXT_STATES
	{
        ETS_NORMAL                  =  1,
        ETS_HOT                     =  2,
		ETS_SELECTED                =  3,
		ETS_DISABLED                =  4,
		ETS_FOCUSED                 =  5,
		ETS_READONLY                =  6,
        ETS_ASSIST                  =  7
	} ;
	
	#endregion
	
	#region Scrollbar & Spinner
    /// <summary>
    /// Horizontal and vertical variants are numbered apart: thumbs 2 and 3, lower tracks 4 and 6,
    /// upper tracks 5 and 7, grippers 8 and 9.
    /// </summary>
    public enum SCROLLBAR_PARTS
	{
		SBP_ARROWBTN                = 1,
		SBP_THUMBBTNHORZ            = 2,
		SBP_THUMBBTNVERT            = 3,
		SBP_LOWERTRACKHORZ          = 4,
		SBP_UPPERTRACKHORZ          = 5,
		SBP_LOWERTRACKVERT          = 6,
		SBP_UPPERTRACKVERT          = 7,
		SBP_GRIPPERHORZ             = 8,
		SBP_GRIPPERVERT             = 9,
		SBP_SIZEBOX                 = 10
	} ;
    public enum HORZ_STATES
	{
		HSCR_NORMAL           = 1
	} ;
    /// <summary>
    /// The six arrow state enums from here on all number normal, hot, pressed, disabled as 1 to 4,
    /// so their values match member for member.
    /// </summary>
    public enum UPHORZ_STATES
	{
		UPHZS_NORMAL      = 1,
		UPHZS_HOT         = 2,
		UPHZS_PRESSED     = 3,
		UPHZS_DISABLED    = 4
	} ;
    public enum UP_STATES
	{
		UPS_NORMAL        = 1,
		UPS_HOT           = 2,
		UPS_PRESSED       = 3,
		UPS_DISABLED      = 4
	} ;
    public enum DOWNHORZ_STATES
	{
		DNHZS_NORMAL      = 1,
		DNHZS_HOT         = 2,
		DNHZS_PRESSED     = 3,
		DNHZS_DISABLED    = 4
	} ;
    public enum DOWN_STATES
	{
		DNS_NORMAL        = 1,
		DNS_HOT           = 2,
		DNS_PRESSED       = 3,
		DNS_DISABLED      = 4
	} ;
    public enum LEFT_STATES
	{
		LFTS_NORMAL       = 1,
		LFTS_HOT          = 2,
		LFTS_PRESSED      = 3,
		LFTS_DISABLED     = 4
	} ;
    public enum RIGHT_STATES
	{
		RTS_NORMAL        = 1,
		RTS_HOT           = 2,
		RTS_PRESSED       = 3,
		RTS_DISABLED      = 4
	} ;

	#endregion
	#region ToolTip
    public enum BALLOON_STATES
	{
		TTBS_NORMAL           = 1,
		TTBS_LINK             = 2
	} ;
    public enum CLOSE_STATES
	{
		TTCS_NORMAL           = 1,
		TTCS_HOT              = 2,
		TTCS_PRESSED          = 3
	} ;
	#endregion
	#region Themed Chevrons
    public enum CHEVRON_STATES
	{
		CHEVS_NORMAL      = 1,
		CHEVS_HOT         = 2,
		CHEVS_PRESSED     = 3
	};
	#endregion
#endregion
}
