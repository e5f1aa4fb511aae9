// Stand-in for CommonLib (the maker's library, which cannot be had): enums and constants.
namespace CommonLib
{
    // One value, several names: stopped = WALL_STOP, WALLMODE_STOP, NONE, WALL_MODE_NONE, DEFAULT;
    // wall layout = ADVANCED_WALL_LAYOUT, WALLLAYOUT, COMPOSITE (a wall layout composed on the wall:
    // unsaved monitor layouts are pushed while the wall's last mode is a wall layout);
    // sequence = WALL_SEQUENCE, WALL_MODE_SEQUENCE, SEQUENCE; wall spot = WALL_SPOT, WALL_MODE_SPOT,
    // WALLSPOT, SPOT, SPOT_MODE; monitor spot = MONITOR_SPOT, MONITORSPOT; tile spot = TILE_SPOT,
    // TILESPOT, QUAD_WALL (counted with the other spots, as the tile spot is elsewhere);
    // MONITOR stands alone (its own case label).
    public enum WALLMODE
    {
        WALL_STOP = 0,
        ADVANCED_WALL_LAYOUT = 1,
        WALL_SEQUENCE = 2,
        WALL_SPOT = 3,
        MONITOR_SPOT = 4,
        TILE_SPOT = 5,
        MONITOR = 6,
        WALLMODE_STOP = WALL_STOP,
        NONE = WALL_STOP,
        WALL_MODE_NONE = WALL_STOP,
        DEFAULT = WALL_STOP,
        WALLLAYOUT = ADVANCED_WALL_LAYOUT,
        COMPOSITE = ADVANCED_WALL_LAYOUT,
        WALL_MODE_SEQUENCE = WALL_SEQUENCE,
        SEQUENCE = WALL_SEQUENCE,
        WALL_MODE_SPOT = WALL_SPOT,
        WALLSPOT = WALL_SPOT,
        SPOT = WALL_SPOT,
        SPOT_MODE = WALL_SPOT,
        MONITORSPOT = MONITOR_SPOT,
        TILESPOT = TILE_SPOT,
        QUAD_WALL = TILE_SPOT
    }

    // One value, several names: map = MAP, CMD_SCREEN_TYPE_MAP, SCREEN_MODE_SCHEMATIC;
    // fisheye = FISHEYE, CMD_SCREEN_TYPE_FREEDOM, SCREEN_MODE_360VIEW. MODE2x2 (0) is the plain tile grid.
    public enum SCREEN_MODE
    {
        MODE2x2 = 0,
        MAP = 1,
        FISHEYE = 2,
        MODE2x1 = 3,
        MODE1x2 = 4,
        PRESENT = 5,
        CASCADE = 6,
        SCREEN_MODE_4_3 = 7,
        SCREEN_MODE_16_10 = 8,
        CMD_SCREEN_TYPE_MAP = MAP,
        SCREEN_MODE_SCHEMATIC = MAP,
        CMD_SCREEN_TYPE_FREEDOM = FISHEYE,
        SCREEN_MODE_360VIEW = FISHEYE
    }

    // Values below 12 and from 21 up are plain grids, 12 to 20 have merged blocks (origins 0-based
    // row, column). One value, several names: PH22 = CUSTOM5_UD = PATTERN_8.
    public enum LAYOUT_PATTERN
    {
        _1x1 = 0,       // 1x1
        _2x2 = 1,       // 2x2
        _3x3 = 2,       // 3x3
        _4x4 = 3,       // 4x4
        _5x5 = 4,       // 5x5
        _6x6 = 5,       // 6x6
        _8x8 = 6,       // 8x8
        _10x10 = 7,     // 10x10
        PATTERN_3 = 12, // 2x2, 2x1 block (2 rows, 1 column) at (0,0): 3 tiles
        PH101 = 13,     // 3x3, 2x2 block at (1,1): 6 tiles
        PH102 = 14,     // 4x4, 2x2 block at (1,1): 13 tiles
        PH103 = 15,     // 4x4, 3x3 block at (1,1): 8 tiles
        PH22 = 16,      // 4x4, 2x2 blocks at (0,0) and (0,2), rows 2-3 single: 10 tiles
        PATTERN_4_1 = 21, // 1x4 (one row of four tiles)
        CUSTOM5_UD = PH22,
        PATTERN_8 = PH22
    }

    // One value, several names: MONITOR_LAYOUT = LAYOUT = Layout = CMD_VIDEO_MODE (a monitor layout
    // given by its camera list). 0 is no item.
    public enum MONITOR_ITEM_TYPE
    {
        MONITOR_TYPE_ORG_LAYOUT = 1,
        MONITOR_LAYOUT = 2,
        SUCCESSIVE = 3,
        LAYOUT = MONITOR_LAYOUT,
        Layout = MONITOR_LAYOUT,
        CMD_VIDEO_MODE = MONITOR_LAYOUT
    }

    // One value, several names: live = CMD_STREAM_TYPE_MAIN, DS_UNICAST, PLAY;
    // playback = CMD_STREAM_TYPE_PLAYBACK, SS_KEYFRAME. VIDEO_REC: a playback reported ended.
    public enum STREAM_TYPE
    {
        CMD_STREAM_TYPE_MAIN = 0,
        CMD_STREAM_TYPE_PLAYBACK = 1,
        VIDEO_REC = 2,
        DS_UNICAST = CMD_STREAM_TYPE_MAIN,
        PLAY = CMD_STREAM_TYPE_MAIN,
        SS_KEYFRAME = CMD_STREAM_TYPE_PLAYBACK
    }

    public enum REQ_TYPE
    {
        Add = 1,
        Set,
        USER_LOGOUT,
        CONTROLLER_REQ,
        VIRTUAL_MATRIX_INFO_REQ,
        VMG_GET_SVM_ALL_OBJECT,
        VMG_GET_SVM_OBJECT,
        VMG_GET_WALLMODE,
        VMG_GET_LASTWALLMODE,
        VMG_LAST_WALLMODE_INFO_GET,
        VMG_IMPORT_CURRENT,
        VMG_IMPORT_SVM,
        VMG_GET_MSG,
        VMG_MONITOR_OSD_SHOW,
        VMG_TILE_CLEAR,
        VMG_WALLLAYOUT_CLEAR,
        VMG_MONITORLAYOUT_CLEAR,
        VMG_WALLLAYOUT_SHOW,
        VMG_MONITORLAYOUT_SHOW,
        VMG_SET_WALL,
        VMG_CAMERA_SHOW,
        VMG_PLAYBACK_SHOW,
        VMG_WALL_SPOT_RESET
    }

    public enum SUB_REQ_TYPE
    {
        VIDEOWALL_NONE = 0,
        SVM,
        VMI_VMG_LAYOUT_INFO,
        VMI_DATA_DEFAULT,
        USERLOGOUT_EX,
        CON_MEDIA_OPEN,
        VIDEOWALL_LAYOUT_CHANGE,
        VIDEOWALL_CURRENT_MONITOR_SHOW,
        VIDEOWALL_CURRENT_WALLLAYOUT_SHOW,
        VIDEOWALL_CURRENT_WALL_SHOW,
        VIDEOWALL_MONITORLAYOUT_TEMPORARY_SHOW,
        VIDEOWALL_MONITORLAYOUT_MODIFY_SHOW,
        VIDEOWALL_JUST_WALLLAYOUT_SHOW,
        VMG_GET_LOADALLOBJECT,
        VMG_GET_WALLLIST,
        DELETE_WALLSEQUENCE,
        VMG_IMPORT_ML_RSP,
        VMG_IMPORT_WALLCURLAYOUT_RSP
    }

    public enum EVENT_TYPE
    {
        LAYOUT_CHANGED = 1,
        VIRTUALMATRIX_EVENT,
        SVMLIB_ADD_OBJECT,
        SVMLIB_DELETE_OBJECT,
        SVMLIB_UPDATE_OBJECT,
        SVMEVENT_WALLMODE
    }

    public enum SUB_EVENT_TYPE
    {
        DELETE_COMPLETE = 1,
        SET_COMPLET,
        MLM_UNASSIGN,
        MONITOR_2_WALL,
        UPDATE,
        UPDATE_APP_INFO,
        USER_GROUP,
        SYSTEM_LANGUAGE,
        WALLLAYOUT_UPDATE,
        WALLSEQ_UPDATE,
        WALLSPOT_UPDATE,
        MONITORSEQ_UPDATE,
        MONITORSPOT_UPDATE,
        TILESPOT_UPDATE,
        SVMLIB_WALL,
        SVMLIB_VIDEOWALL,
        SVMLIB_WALLLAYOUT,
        SVMLIB_WALLSEQUENCE,
        SVMLIB_WALLSPOT
    }

    // One value, several names: WALLLAYOUT = WALL_LAYOUT, WALLSEQUENCE = WALL_SEQ, WALLSPOT = WALL_SPOT.
    public enum CONFIGURATION_TYPE
    {
        NONE = 0,
        WALLLAYOUT,
        WALLSEQUENCE,
        WALLSPOT,
        WALLMODE,
        WALLINFO,
        CONFIGURATION_TYPE_SITETABLE,
        WALL_LAYOUT = WALLLAYOUT,
        WALL_SEQ = WALLSEQUENCE,
        WALL_SPOT = WALLSPOT
    }

    public enum CHANNEL_TYPE
    {
        NONE = 0,
        CAMERA,
        DECODER
    }

    // One value, two names: a camera has one network address.
    public enum ADDRESS_TYPE
    {
        DEFAULT = 0,
        CMD_ADDRESS_NET_DVR = DEFAULT
    }

    public enum CONTROLLER_SUBCOMMAND
    {
        CELLUP = 1,
        CELLDOWN,
        CELLLEFT,
        CELLRIGHT
    }

    public enum SVM_DEVICE_TYPE
    {
        TILE = 0
    }

    // 0 is a stored layout; an imported camera list is marked 2.
    public enum LAYOUT_TYPE
    {
        GROUP_LAYOUT = 2
    }

    // 0 is an ordinary wall.
    public enum WALL_TYPE
    {
        USER_CONFIG = 1,
        VIRTUAL = 2
    }

    // Sent as the monitor index: 0 is the whole wall.
    public enum E_OSD_TYPE
    {
        WALL = 0
    }

    public enum MAN_TYPE
    {
        VIRTUAL_MATRIX = 1
    }

    public static class DEF_VALUE
    {
        public const int MAX_SCREEN_TILE_NUM = 100;
    }

    public static class Command
    {
        // The reply to a last-wall-mode request.
        public const REQ_TYPE CMD_VMB__VMG_GET_WALLMODE = REQ_TYPE.VMG_GET_WALLMODE;
    }
}
