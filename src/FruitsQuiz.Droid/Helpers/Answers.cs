/*
 * Builds a fixed table of quiz answers in memory, keyed by level and puzzle number, and exposes it
 * through the question and answer interfaces this class implements. The constructor fills
 * AllAnswers once from the static builder, leaves the question list and info map null, and sets
 * TextViewCount to a constant. Nothing else writes to the table here, but every property has a
 * public setter, so other code can swap any of them after construction.
 */
using System.Collections.Generic;
using KpopQuiz.Core.Services;

namespace FruitsQuiz.Droid.Helpers
{
    /// <summary>
    /// Serves as the provider for both IQuestions and IAnswers, but of the three collections only
    /// the answer table holds data when it is built.
    /// </summary>
    public class Answers : IQuestions, IAnswers
    {
        /// <summary>
        /// Maps a key of the form "level{N}_{M}" to a list of accepted answers; every list built
        /// here has exactly one uppercase string, e.g. "level1_1" gives ["WATERMELON"].
        /// </summary>
        public Dictionary<string, List<string>> AllAnswers { get; set; }
        /// <summary>
        /// Starts as null, so callers reading it from this class must handle null rather than
        /// expect an empty list.
        /// </summary>
        public List<string> AllQuestions { get; set; }
        /// <summary>
        /// Also null after construction; a lookup on it would throw a NullReferenceException until
        /// something assigns a dictionary.
        /// </summary>
        public Dictionary<string, string> AllInfo { get; set; }
        /// <summary>
        /// Set to the fixed value 16 in the constructor and not derived from any answer's length.
        /// </summary>
        public int TextViewCount { get; set; }
        public Answers()
        {
            // getAnswers creates a new dictionary on each call, so every Answers instance owns its
            // own table and edits to one do not reach another.
            AllAnswers = getAnswers();
            AllQuestions = null;
            AllInfo = null;
            TextViewCount = 16;
        }
   

        /// <summary>
        /// Fills the table in level order: levels 1 to 4 have puzzles 1 through 25 each and level 5
        /// has puzzles 1 through 16, 116 entries in all. Add throws ArgumentException on a repeated
        /// key, so a duplicated key would stop construction entirely.
        /// </summary>
        private static Dictionary<string, List<string>> getAnswers()
        {
            // Uses the default string comparer, so keys match only with exact case, e.g.
            // "Level1_1" would not find the first entry.
            var dict = new Dictionary<string, List<string>> ();
            // Puzzle numbers start at 1 within each level, so the first entry of level N is
            // "levelN_1".
            dict.Add ("level1_1", new List<string>(){ "WATERMELON"});
            dict.Add("level1_2", new List<string>() { "GRAPE"});
            dict.Add("level1_3", new List<string>() { "STRAWBERRY" });
            dict.Add("level1_4", new List<string>() { "ORANGE" });
            dict.Add("level1_5", new List<string>() { "PEACH" });
            dict.Add("level1_6", new List<string>() { "BANANA" });
            dict.Add("level1_7", new List<string>() { "MANGO" });
            dict.Add("level1_8", new List<string>() { "CHERRY" });
            dict.Add("level1_9", new List<string>() { "PINEAPPLE" });
            dict.Add("level1_10", new List<string>() { "APPLE" });
            dict.Add("level1_11", new List<string>() { "BLUEBERRY" });
            dict.Add("level1_12", new List<string>() { "PEAR" });
            dict.Add("level1_13", new List<string>() { "PLUM" });
            dict.Add("level1_14", new List<string>() { "BLACKBERRY" });
            dict.Add("level1_15", new List<string>() { "APRICOT" });
            dict.Add("level1_16", new List<string>() { "LEMON" });
            dict.Add("level1_17", new List<string>() { "COCONUT" });
            dict.Add("level1_18", new List<string>() { "LYCHEE" });
            // Answers may contain spaces, as in "PASSION FRUIT"; the space is part of the stored
            // string.
            dict.Add("level1_19", new List<string>() { "PASSION FRUIT" });
            dict.Add("level1_20", new List<string>() { "PAPAYA" });
            dict.Add("level1_21", new List<string>() { "DURIAN" });
            dict.Add("level1_22", new List<string>() { "GUAVA" });
            dict.Add("level1_23", new List<string>() { "CRANBERRY" });
            dict.Add("level1_24", new List<string>() { "RAMBUTAN" });
            dict.Add("level1_25", new List<string>() { "TOMATO" });


            // Level 2 restarts its numbering at 1 and runs to 25, the same as level 1.
            dict.Add ("level2_1", new List<string>() { "KIWI FRUIT" });
            dict.Add("level2_2", new List<string>() { "ELDERBERRY" });
            dict.Add("level2_3", new List<string>() { "PERSIMMON" });
            dict.Add("level2_4", new List<string>() { "KUMQUAT" });
            dict.Add("level2_5", new List<string>() { "MANGOSTEEN" });
            dict.Add("level2_6", new List<string>() { "JACKFRUIT" });
            dict.Add("level2_7", new List<string>() { "MARION BERRY" });
            dict.Add("level2_8", new List<string>() { "FIG" });
            dict.Add("level2_9", new List<string>() { "POMELO" });
            dict.Add("level2_10", new List<string>() { "STARFRUIT" });
            dict.Add("level2_11", new List<string>() { "UGLI FRUIT" });
            dict.Add("level2_12", new List<string>() { "MULBERRY" });
            dict.Add("level2_13", new List<string>() { "LANZONES" });
            dict.Add("level2_14", new List<string>() { "GOJI BERRY" });
            dict.Add("level2_15", new List<string>() { "JABOUTICABA" });
            dict.Add("level2_16", new List<string>() { "BILBERRY" });
            dict.Add("level2_17", new List<string>() { "POMEGRANATE" });
            dict.Add("level2_18", new List<string>() { "DAMSON" });
            dict.Add("level2_19", new List<string>() { "CLOUDBERRY" });
            dict.Add("level2_20", new List<string>() { "SALAL BERRY" });
            dict.Add("level2_21", new List<string>() { "TANGERINE" });
            dict.Add("level2_22", new List<string>() { "NECTARINE" });
            dict.Add("level2_23", new List<string>() { "FEIJOA" });
            dict.Add("level2_24", new List<string>() { "RASPBERRY" });
            dict.Add("level2_25", new List<string>() { "TAMARILLO" });

            // Level 3 keeps the 25-entry layout, keys "level3_1" through "level3_25".
            dict.Add ("level3_1", new List<string>() { "DRAGONFRUIT" });
            dict.Add("level3_2", new List<string>() { "OLIVE" });
            dict.Add("level3_3", new List<string>() { "MIRACLE FRUIT" });
            dict.Add("level3_4", new List<string>() { "BOYSENBERRY" });
            dict.Add("level3_5", new List<string>() { "JUJUBE" });
            dict.Add("level3_6", new List<string>() { "AVOCADO" });
            dict.Add("level3_7", new List<string>() { "CANTALOUPE" });
            dict.Add("level3_8", new List<string>() { "GRAPEFRUIT" });
            dict.Add("level3_9", new List<string>() { "PLANTAINS" });
            dict.Add("level3_10", new List<string>() { "LIMES" });
            dict.Add("level3_11", new List<string>() { "CHERIMOYA" });
            dict.Add("level3_12", new List<string>() { "QUINCE" });
            dict.Add("level3_13", new List<string>() { "BELL PEPPER" });
            dict.Add("level3_14", new List<string>() { "GOOSEBERRY" });
            dict.Add("level3_15", new List<string>() { "HUCKLEBERRY" });
            dict.Add("level3_16", new List<string>() { "SATSUMA" });
            dict.Add("level3_17", new List<string>() { "BLACKCURRANT" });
            dict.Add("level3_18", new List<string>() { "REDCURRANT" });
            dict.Add("level3_19", new List<string>() { "JAMBUL" });
            dict.Add("level3_20", new List<string>() { "LOQUAT" });
            dict.Add("level3_21", new List<string>() { "JUNIPER BERRY" });
            dict.Add("level3_22", new List<string>() { "TAMARIND" });
            dict.Add("level3_23", new List<string>() { "DATES" });
            dict.Add("level3_24", new List<string>() { "PUMPKIN" });
            dict.Add("level3_25", new List<string>() { "MELON" });


            // Level 4 is the last level with 25 puzzles, and several of its answers are
            // multi-word, e.g. "YELLOW WATERMELON" at 17 characters including the space.
            dict.Add ("level4_1", new List<string>() { "GREEN GRAPES" });
            dict.Add("level4_2", new List<string>() { "BLOOD ORANGE" });
            dict.Add("level4_3", new List<string>() { "MANDARIN ORANGE" });
            dict.Add("level4_4", new List<string>() { "HONEYDEW" });
            dict.Add("level4_5", new List<string>() { "PISTACHIO" });
            dict.Add("level4_6", new List<string>() { "SOUR CHERRY" });
            dict.Add("level4_7", new List<string>() { "WILD STRAWBERRIES" });
            dict.Add("level4_8", new List<string>() { "CACTUS FRUIT" });
            dict.Add("level4_9", new List<string>() { "GALA APPLE" });
            dict.Add("level4_10", new List<string>() { "WALNUT" });
            dict.Add("level4_11", new List<string>() { "HAZELNUT" });
            dict.Add("level4_12", new List<string>() { "CHERRY PLUM" });
            dict.Add("level4_13", new List<string>() { "TANGELO" });
            dict.Add("level4_14", new List<string>() { "LONGAN" });
            dict.Add("level4_15", new List<string>() { "YELLOW WATERMELON" });
            dict.Add("level4_16", new List<string>() { "RED PEAR" });
            dict.Add("level4_17", new List<string>() { "VICTORIA PLUM" });
            dict.Add("level4_18", new List<string>() { "CUSTARD APPLE" });
            dict.Add("level4_19", new List<string>() { "RHUBARB" });
            dict.Add("level4_20", new List<string>() { "SALAK" });
            dict.Add("level4_21", new List<string>() { "SOURSOP" });
            dict.Add("level4_22", new List<string>() { "SAPODILLA" });
            dict.Add("level4_23", new List<string>() { "APRIUM" });
            dict.Add("level4_24", new List<string>() { "MIRABELLE PLUM" });
            dict.Add("level4_25", new List<string>() { "HIPPOPHAE" });


            // Level 5 is shorter and stops at "level5_16", so a key such as "level5_17" is not in
            // the table and an indexer lookup for it would throw KeyNotFoundException.
            dict.Add ("level5_1", new List<string>() { "SERVICE TREE FRUIT" });
            dict.Add("level5_2", new List<string>() { "CALAMANSI" });
            dict.Add("level5_3", new List<string>() { "CASHEW APPLE" });
            dict.Add("level5_4", new List<string>() { "PRUNUS SPINOSA" });
            dict.Add("level5_5", new List<string>() { "MAMEY" });
            dict.Add("level5_6", new List<string>() { "SWEET CHESTNUT" });
            dict.Add("level5_7", new List<string>() { "HAWTHORN" });
            dict.Add("level5_8", new List<string>() { "ROSE HIP" });
            dict.Add("level5_9", new List<string>() { "PURPLE BANANA" });
            dict.Add("level5_10", new List<string>() { "APPLE BANANA" });
            dict.Add("level5_11", new List<string>() { "BREADFRUIT" });
            dict.Add("level5_12", new List<string>() { "PITAYA" });
            dict.Add("level5_13", new List<string>() { "BERBERIS" });
            dict.Add("level5_14", new List<string>() { "MESPILUS" });
            dict.Add("level5_15", new List<string>() { "CLEMENTINE" });
            // Last entry added; any puzzle appended to level 5 would take the key "level5_17".
            dict.Add("level5_16", new List<string>() { "PICKLE" });

            // Returns the finished dictionary, which the constructor assigns straight to
            // AllAnswers.
            return dict;
        }


    }
}
