/*
 * Declares integer-backed enumerations named after parts and states of Windows controls such as
 * toolbars, scrollbars, tabs, tree views and buttons. It also declares a few alignment, sizing and
 * shadow option sets. Part and state enums number their members from 1, while the option enums
 * start at 0, so the default of a part or state enum is 0 and matches no member. Values are
 * sequential rather than bit flags, and C# lets any int be cast to these types without checking
 * that it names a member. Only the first three enums sit outside the region set aside for possible
 * future theme code.
 */
namespace EVTADOR.Windows.Forms
{
    /// <summary>
    /// TP_SPLITBUTTON (3) and TP_SPLITBUTTONDROPDOWN (4) are separate values, so a split button is
    /// handled as two parts; separators likewise have a plain (5) and a vertical (6) value.
    /// </summary>
    public enum TOOLBAR_PARTS : int
    {
        TP_BUTTON = 1,
        TP_DROPDOWNBUTTON = 2,
        TP_SPLITBUTTON = 3,
        TP_SPLITBUTTONDROPDOWN = 4,
        TP_SEPARATOR = 5,
        TP_SEPARATORVERT = 6
    }

    /// <summary>
    /// TS_HOTCHECKED is its own value 6, not a mix of TS_HOT and TS_CHECKED; OR-ing those gives 2 |
    /// 5 = 7, which names no member.
    /// </summary>
    public enum TOOLBAR_STATES : int
    {
        TS_NORMAL = 1,
        TS_HOT = 2,
        TS_PRESSED = 3,
        TS_DISABLED = 4,
        TS_CHECKED = 5,
        TS_HOTCHECKED = 6
    }

    /// <summary>
    /// Uses the same 1 to 4 numbering as UPHORZ_STATES and UP_STATES, but comparing values across
    /// these enums still needs an explicit cast.
    /// </summary>
    public enum SCROLLBAR_STATES : int
    {
        SCRBS_NORMAL = 1,
        SCRBS_HOT = 2,
        SCRBS_PRESSED = 3,
        SCRBS_DISABLED = 4
    }

    #region Potential Future Windows Theme Code

    /// <summary>
    /// With no explicit base type the enum is still int-backed. Example with x = 10, cx = 100, bgcx
    /// = 40: VA_CENTER gives 10 + (100 - 40) / 2 = 40, and VA_BOTTOM gives 10 + 100 - 40 = 70.
    /// </summary>
    public enum VALIGN
    {
        /// <summary>
        /// BG is at top (no offset).
        /// </summary>
        VA_TOP = 0,
        /// <summary>
        /// BG is centered (x + (cx - bgcx) / 2).
        /// </summary>
        VA_CENTER = 1,
        /// <summary>
        /// BG is at bottom (x + cx - bgcx).
        /// </summary>
        VA_BOTTOM = 2

    }
    /// <summary>
    /// The thumb state enums put FOCUSED at 4 and DISABLED at 5, whereas SCROLLBAR_STATES uses 4
    /// for disabled, so a raw 4 means different things per enum.
    /// </summary>
    public enum THUMBBOTTOM_STATES : int
    {
        TUBS_NORMAL = 1,
        TUBS_HOT = 2,
        TUBS_PRESSED = 3,
        TUBS_FOCUSED = 4,
        TUBS_DISABLED = 5
    }

    public enum THUMBLEFT_STATES : int
    {
        TUVLS_NORMAL = 1,
        TUVLS_HOT = 2,
        TUVLS_PRESSED = 3,
        TUVLS_FOCUSED = 4,
        TUVLS_DISABLED = 5
    }

    public enum THUMBRIGHT_STATES : int
    {
        TUVRS_NORMAL = 1,
        TUVRS_HOT = 2,
        TUVRS_PRESSED = 3,
        TUVRS_FOCUSED = 4,
        TUVRS_DISABLED = 5
    }

    public enum THUMBTOP_STATES : int
    {
        TUTS_NORMAL = 1,
        TUTS_HOT = 2,
        TUTS_PRESSED = 3,
        TUTS_FOCUSED = 4,
        TUTS_DISABLED = 5
    }

    public enum THUMBVERT_STATES : int
    {
        TUVS_NORMAL = 1,
        TUVS_HOT = 2,
        TUVS_PRESSED = 3,
        TUVS_FOCUSED = 4,
        TUVS_DISABLED = 5
    }

    public enum THUMB_STATES : int
    {
        TUS_NORMAL = 1,
        TUS_HOT = 2,
        TUS_PRESSED = 3,
        TUS_FOCUSED = 4,
        TUS_DISABLED = 5
    }

    /// <summary>
    /// Single-member enum: 1 is the only named value, so every other number is unnamed.
    /// </summary>
    public enum TICSVERT_STATES : int
    {
        TSVS_NORMAL = 1
    }

    public enum TICS_STATES : int
    {
        TSS_NORMAL = 1
    }

    /// <summary>
    /// Numbers its states like TABITEMBOTHEDGES_STATES, from normal (1) through focused (5), with
    /// selected at 3.
    /// </summary>
    public enum TOBTABITEMBOTHEDGES_STATES : int
    {
        TTIBES_NORMAL = 1,
        TTIBES_HOT = 2,
        TTIBES_SELECTED = 3,
        TTIBES_DISABLED = 4,
        TTIBES_FOCUSED = 5
    }

    public enum TOBTABITEMLEFTEDGE_STATES : int
    {
        TTILES_NORMAL = 1,
        TTILES_HOT = 2,
        TTILES_SELECTED = 3,
        TTILES_DISABLED = 4,
        TTILES_FOCUSED = 5
    }

    public enum TOBTABITEMRIGHTEDGE_STATES : int
    {
        TTIRES_NORMAL = 1,
        TTIRES_HOT = 2,
        TTIRES_SELECTED = 3,
        TTIRES_DISABLED = 4,
        TTIRES_FOCUSED = 5
    }

    /// <summary>
    /// Title variants are separate parts (2 and 4) rather than a flag on the plain standard and
    /// balloon parts.
    /// </summary>
    public enum TOOLTIP_PARTS : int
    {
        TTP_STANDARD = 1,
        TTP_STANDARDTITLE = 2,
        TTP_BALLOON = 3,
        TTP_BALLOONTITLE = 4,
        TTP_CLOSE = 5
    }

    public enum TRACKBAR_STATES : int
    {
        TKS_NORMAL = 1
    }

    /// <summary>
    /// TRACKVERT_STATES and TRACK_STATES both name their member TRS_NORMAL; members are scoped to
    /// their enum, so uses must be qualified and do not clash.
    /// </summary>
    public enum TRACKVERT_STATES : int
    {
        TRS_NORMAL = 1
    }

    public enum TRACK_STATES : int
    {
        TRS_NORMAL = 1
    }

    /// <summary>
    /// TRAYNOTIFY constants.
    /// </summary>
    public enum TRAYNOTIFY_PARTS : int
    {
        TNP_BACKGROUND = 1,
        TNP_ANIMBACKGROUND = 2
    }

    /// <summary>
    /// TREIS_SELECTEDNOTFOCUS (5) is distinct from TREIS_SELECTED (3), so a selected item without
    /// focus has its own value.
    /// </summary>
    public enum TREEITEM_STATES : int
    {
        TREIS_NORMAL = 1,
        TREIS_HOT = 2,
        TREIS_SELECTED = 3,
        TREIS_DISABLED = 4,
        TREIS_SELECTEDNOTFOCUS = 5
    }

    /// <summary>
    /// TREEVIEW constants.
    /// </summary>
    public enum TREEVIEW_PARTS : int
    {
        TVP_TREEITEM = 1,
        TVP_GLYPH = 2,
        TVP_BRANCH = 3
    }

    /// <summary>
    /// Starts at 0, so default(TRUESIZESCALINGTYPE) is TSST_NONE.
    /// </summary>
    public enum TRUESIZESCALINGTYPE
    {
        /// <summary>
        /// No true size scaling.
        /// </summary>
        TSST_NONE = 0,
        /// <summary>
        /// True size scaling if image size > container size.
        /// </summary>
        TSST_SIZE = 1,
        /// <summary>
        /// Do true size scaling based on the source DPI.
        /// </summary>
        TSST_DPI = 2
    }

    /// <summary>
    /// UPHORZ constants.
    /// </summary>
    public enum UPHORZ_STATES : int
    {
        UPHZS_NORMAL = 1,
        UPHZS_HOT = 2,
        UPHZS_PRESSED = 3,
        UPHZS_DISABLED = 4
    }

    /// <summary>
    /// UP constants.
    /// </summary>
    public enum UP_STATES : int
    {
        UPS_NORMAL = 1,
        UPS_HOT = 2,
        UPS_PRESSED = 3,
        UPS_DISABLED = 4
    }

    public enum PAGE_PARTS : int
    {
        PGRP_UP = 1,
        PGRP_DOWN = 2,
        PGRP_UPHORZ = 3,
        PGRP_DOWNHORZ = 4
    }

    /// <summary>
    /// SYSBUTTON constants.
    /// </summary>
    public enum SYSBUTTON_STATES : int
    {
        /// <summary>
        /// Uses PUSHED where several other enums say PRESSED, with the same value 3.
        /// </summary>
        SBS_NORMAL = 1,
        SBS_HOT = 2,
        SBS_PUSHED = 3,
        SBS_DISABLED = 4
    }

    public enum PROGRESS_PARTS : int
    {
        PP_BAR = 1,
        PP_BARVERT = 2,
        PP_CHUNK = 3,
        PP_CHUNKVERT = 4
    }

    /// <summary>
    /// PUSHBUTTON constants.
    /// </summary>
    public enum PUSHBUTTON_STATES : int
    {
        /// <summary>
        /// Adds a fifth state, PBS_DEFAULTED, after four states numbered like SCROLLBAR_STATES.
        /// </summary>
        PBS_NORMAL = 1,
        PBS_HOT = 2,
        PBS_PRESSED = 3,
        PBS_DISABLED = 4,
        PBS_DEFAULTED = 5
    }

    /// <summary>
    /// REBAR constants.
    /// </summary>
    public enum REBAR_PARTS : int
    {
        RP_GRIPPER = 1,
        RP_GRIPPERVERT = 2,
        RP_BAND = 3,
        RP_CHEVRON = 4,
        RP_CHEVRONVERT = 5
    }

    /// <summary>
    /// RESTOREBUTTON constants.
    /// </summary>
    public enum RESTOREBUTTON_STATES : int
    {
        RBS_NORMAL = 1,
        RBS_HOT = 2,
        RBS_PUSHED = 3,
        RBS_DISABLED = 4
    }

    /// <summary>
    /// SIZEBOX constants.
    /// </summary>
    public enum SIZEBOX_STATES : int
    {
        /// <summary>
        /// The two values describe alignment rather than interaction, unlike the other state enums.
        /// </summary>
        SZB_RIGHTALIGN = 1,
        SZB_LEFTALIGN = 2
    }

    /// <summary>
    /// SIZINGTYPE constants.
    /// </summary>
    public enum SIZINGTYPE : int
    {
        /// <summary>
        /// ST_TRUESIZE is 0, so an unset SIZINGTYPE field defaults to it.
        /// </summary>
        ST_TRUESIZE = 0,
        ST_STRETCH = 1,
        ST_TILE = 2
    }

    /// <summary>
    /// SPIN constants.
    /// </summary>
    public enum SPIN_PARTS : int
    {
        SPNP_UP = 1,
        SPNP_DOWN = 2,
        SPNP_UPHORZ = 3,
        SPNP_DOWNHORZ = 4
    }

    /// <summary>
    /// STANDARD constants.
    /// </summary>
    public enum STANDARD_STATES : int
    {
        TTSS_NORMAL = 1,
        TTSS_LINK = 2
    }

    public enum STATUS_PARTS : int
    {
        SP_PANE = 1,
        SP_GRIPPERPANE = 2,
        SP_GRIPPER = 3
    }

    /// <summary>
    /// TABITEM constants.
    /// </summary>
    public enum TABITEM_STATES : int
    {
        TIS_NORMAL = 1,
        TIS_HOT = 2,
        TIS_SELECTED = 3,
        TIS_DISABLED = 4,
        TIS_FOCUSED = 5
    }

    /// <summary>
    /// TABITEMBOTHEDGES constants.
    /// </summary>
    public enum TABITEMBOTHEDGES_STATES : int
    {
        TIBES_NORMAL = 1,
        TIBES_HOT = 2,
        TIBES_SELECTED = 3,
        TIBES_DISABLED = 4,
        TIBES_FOCUSED = 5
    }

    /// <summary>
    /// TABITEMLEFTEDGE constants.
    /// </summary>
    public enum TABITEMLEFTEDGE_STATES : int
    {
        TILES_NORMAL = 1,
        TILES_HOT = 2,
        TILES_SELECTED = 3,
        TILES_DISABLED = 4,
        TILES_FOCUSED = 5
    }

    /// <summary>
    /// TABITEMRIGHTEDGE constants.
    /// </summary>
    public enum TABITEMRIGHTEDGE_STATES : int
    {
        TIRES_NORMAL = 1,
        TIRES_HOT = 2,
        TIRES_SELECTED = 3,
        TIRES_DISABLED = 4,
        TIRES_FOCUSED = 5
    }

    public enum TASKBAND_PARTS : int
    {
        TDP_GROUPCOUNT = 1,
        TDP_FLASHBUTTON = 2,
        TDP_FLASHBUTTONGROUPMENU = 3
    }

    /// <summary>
    /// TST_NONE is 0, so the default value is TST_NONE.
    /// </summary>
    public enum TEXTSHADOWTYPE
    {
        TST_NONE = 0,
        TST_SINGLE = 1,
        TST_CONTINUOUS = 2
    }

    /// <summary>
    /// TS_MIN is 0 and is what an unset THEMESIZE holds.
    /// </summary>
    public enum THEMESIZE
    {
        TS_MIN = 0,
        TS_TRUE = 1,
        TS_DRAW = 2
    }

    /// <summary>
    /// TOPTABITEM constants.
    /// </summary>
    public enum TOPTABITEM_STATES : int
    {
        TTIS_NORMAL = 1,
        TTIS_HOT = 2,
        TTIS_SELECTED = 3,
        TTIS_DISABLED = 4,
        TTIS_FOCUSED = 5
    }

    /// <summary>
    /// VERTSCROLL constants.
    /// </summary>
    public enum VERTSCROLL_STATES : int
    {
        /// <summary>
        /// VERTSCROLL_STATES and VERTTHUMB_STATES both use PUSHED for 3 and stop at DISABLED (4),
        /// with no focused state.
        /// </summary>
        VSS_NORMAL = 1,
        VSS_HOT = 2,
        VSS_PUSHED = 3,
        VSS_DISABLED = 4
    }

    public enum VERTTHUMB_STATES : int
    {
        VTS_NORMAL = 1,
        VTS_HOT = 2,
        VTS_PUSHED = 3,
        VTS_DISABLED = 4
    }

    /// <summary>
    /// SPECIALGROUPCOLLAPSE constants.
    /// </summary>
    public enum SPECIALGROUPCOLLAPSE_STATES : int
    {
        /// <summary>
        /// The group expand and collapse state enums have three states each, ending at PRESSED (3),
        /// with no disabled value.
        /// </summary>
        EBSGC_NORMAL = 1,
        EBSGC_HOT = 2,
        EBSGC_PRESSED = 3
    }

    /// <summary>
    /// SPECIALGROUPEXPAND constants.
    /// </summary>
    public enum SPECIALGROUPEXPAND_STATES : int
    {
        EBSGE_NORMAL = 1,
        EBSGE_HOT = 2,
        EBSGE_PRESSED = 3
    }

    /// <summary>
    /// NORMALGROUPCOLLAPSE constants.
    /// </summary>
    public enum NORMALGROUPCOLLAPSE_STATES : int
    {
        EBNGC_NORMAL = 1,
        EBGNC_HOT = 2,
        EBGNC_PRESSED = 3
    }

    /// <summary>
    /// NORMALGROUPEXPAND constants.
    /// </summary>
    public enum NORMALGROUPEXPAND_STATES : int
    {
        EBNGE_NORMAL = 1,
        EBNGE_HOT = 2,
        EBNGE_PRESSED = 3
    }

    /// <summary>
    /// MOREPROGRAMSARROW constants.
    /// </summary>
    public enum MOREPROGRAMSARROW_STATES : int
    {
        SPS_NORMAL = 1,
        SPS_HOT = 2,
        SPS_PRESSED = 3
    }

    #endregion
}
