/*
 * Holds the names of audio resources as static readonly strings, one per sound, each spelled
 * exactly as it must be passed on. The values carry no folder or extension, so the code that uses
 * them must add the path itself.
 */
namespace HotFix_XXGame.globals
{
    /// <summary>
    /// The fields are static readonly rather than const, so callers read the values from this class
    /// at run time instead of having them copied in at compile time. A changed value here reaches
    /// callers in other assemblies without rebuilding them.
    /// </summary>
    public static class GlobaRes
    {
        public static readonly string AUDIODANLUBEGIN = "danlubegin";
        /// <summary>
        /// The value keeps a capital F, and ordinal string comparisons treat it as different from
        /// an all-lowercase spelling.
        /// </summary>
        public static readonly string AUDIODANLUFINISH = "danluFinish";
        public static readonly string AUDIOCANGKUSHOW = "cangkushow";
        public static readonly string AUDIONEEDYU = "needyu";
        public static readonly string AUDIOTPGO = "tpgo";
        public static readonly string AUDIOTPGOTO = "tpgoto";
        public static readonly string AUDIOSELLTHING = "sellthing";
        /// <summary>
        /// The field name says DECOMPOSE but the value is decomposething, so search by value when
        /// tracing its use.
        /// </summary>
        public static readonly string AUDIODECOMPOSE = "decomposething";
        public static readonly string AUDIOSHOPREFRESH = "shoprefresh";
        /// <summary>
        /// REFRESHSUC holds refreshsuccess, while the similar REFINESUC below holds refinesuc.
        /// </summary>
        public static readonly string AUDIOREFRESHSUC = "refreshsuccess";
        public static readonly string AUDIOGTGFSTUDY = "gtgfstudy";
        public static readonly string AUDIOBUGUAXIAQIAN = "buguaxiaqian";
        public static readonly string AUDIOMAPFIGHT = "mapfight";
        public static readonly string AUDIOMAPACT = "mapact";
        public static readonly string AUDIOMAPRES = "mapres";
        public static readonly string AUDIOMAPGET = "mapget";
        public static readonly string AUDIOTALKPOP = "talkpop";
        public static readonly string AUDIOGTCHANGE = "gtchange";
        public static readonly string AUDIOTWORETURN = "tworeturn";
        public static readonly string AUDIOTWOJOIN = "twojoin";
        public static readonly string AUDIOCHANGEBTN = "changebtn";
        public static readonly string AUDIOBUILDLEVELUP = "buildlevelup";
        public static readonly string AUDIOBEGINYUNYOU = "beginyunyou";
        public static readonly string AUDIOBEGINBIGUAN = "beginbiguan";
        public static readonly string AUDIOSTUJOIN = "stujoin";
        public static readonly string AUDIOSTUTUPO = "stutupo";
        public static readonly string AUDIOPOPCANCEL = "popcancel";
        public static readonly string AUDIOPOPOPEN = "popopen";
        public static readonly string AUDIOPOPNOSURE = "popnosure";
        public static readonly string AUDIOPOPSUREBTN = "popsurebtn";
        public static readonly string AUDIOPOPCLOSE = "popclose";
        public static readonly string AUDIOFIGHTFAIL = "fightfail";
        public static readonly string AUDIOFIGHTWIN = "fightwin";
        public static readonly string AUDIOSCALEADD = "scaleadd";
        public static readonly string AUDIOHUSHANOPEN = "hushanopen";
        public static readonly string AUDIOADDSTUBTN = "addstubtn";
        public static readonly string AUDIOINABATCH = "inabatch";
        public static readonly string AUDIOREMOVEONSTU = "removeonstu";
        public static readonly string AUDIONUMREDUCE = "numreduce";
        public static readonly string AUDIONUMADD = "numadd";
        /// <summary>
        /// The ZZ part is only in the field name; the value is plain selectstu.
        /// </summary>
        public static readonly string AUDIOZZSELECTSTU = "selectstu";
        public static readonly string AUDIOSLIDERCLOSE = "sliderclose";
        public static readonly string AUDIOSLIDEROPEN = "slideropen";
        public static readonly string AUDIOREFINESUC = "refinesuc";
        public static readonly string AUDIOSLIDERDRAG = "sliderdrag";
        public static readonly string AUDIOPRODUCESUC = "producesuc";
        public static readonly string AUDIONULLCLICK = "nullclick";
        /// <summary>
        /// A separate sound from AUDIOREFINESUC, distinguished only by the trailing 2.
        /// </summary>
        public static readonly string AUDIOREFINESUC2 = "refinesuc2";
        public static readonly string AUDIOSTOPHINT = "stophint";
        public static readonly string AUDIOGETYU = "getyu";
        public static readonly string AUDIOGETRES = "getres";
        public static readonly string AUDIOTAKESUC = "takesuc";
        public static readonly string AUDIOBUYITEM = "buyitem";
        public static readonly string AUDIONEEDMORE = "needmore";
        public static readonly string AUDIOJOINBUILD = "joinbuild";
        public static readonly string AUDIOEXITBUILD = "exitbuild";
        public static readonly string AUDIOSELECTINPOS = "selectinpos";
        public static readonly string AUDIOSELECTINSTUFAIL = "selectinstufail";
        public static readonly string AUDIODDCHANGE = "ddchange";
        public static readonly string AUDIOGETSUCCESS = "getsuccess";
    }
}
