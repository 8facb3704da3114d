/*
 * Builds the note sequence that the player must play for each level, one method per level.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public static class LevelPatterns
    {
        /// <summary>
        /// Each call builds a new list, so a caller that changes the returned list never changes
        /// the next caller's copy. Order matters and repeats are allowed, as Key1 shows at both
        /// ends here.
        /// </summary>
        public static List<KeyTypeEnum> GetLevel1()
        {
            List<KeyTypeEnum> resultList = new List<KeyTypeEnum>();
            resultList.Add(KeyTypeEnum.Key1);
            resultList.Add(KeyTypeEnum.Key2);
            resultList.Add(KeyTypeEnum.Key3);
            resultList.Add(KeyTypeEnum.Key1);

            return resultList;
        }

        public static List<KeyTypeEnum> GetLevel2()
        {
            List<KeyTypeEnum> resultList = new List<KeyTypeEnum>();
            resultList.Add(KeyTypeEnum.Key4);
            resultList.Add(KeyTypeEnum.Key3);
            resultList.Add(KeyTypeEnum.Key1);
            resultList.Add(KeyTypeEnum.Key2);

            return resultList;
        }

        /// <summary>
        /// Levels 3 and 4 have an empty sequence.
        /// </summary>
        public static List<KeyTypeEnum> GetLevel3()
        {
            List<KeyTypeEnum> resultList = new List<KeyTypeEnum>();

            return resultList;
        }

        public static List<KeyTypeEnum> GetLevel4()
        {
            List<KeyTypeEnum> resultList = new List<KeyTypeEnum>();

            return resultList;
        }
    }
}
