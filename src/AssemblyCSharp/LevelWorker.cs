/*
 * Picks a level's note sequence by number and compares a played sequence with it in full.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class LevelWorker
    {
        private List<KeyTypeEnum> _levelPattern;

        public LevelWorker(int level)
        {
            // A number outside 1 to 4 matches no case and leaves _levelPattern null, so
            // LevelPattern returns null and IsPatternMatch always returns false.
            switch (level)
            {
                case (int)LevelEnum.Level1:
                    _levelPattern = LevelPatterns.GetLevel1();
                    break;

                case (int)LevelEnum.Level2:
                    _levelPattern = LevelPatterns.GetLevel2();
                    break;

                case (int)LevelEnum.Level3:
                    _levelPattern = LevelPatterns.GetLevel3();
                    break;

                case (int)LevelEnum.Level4:
                    _levelPattern = LevelPatterns.GetLevel4();
                    break;
            }
        }

        public List<KeyTypeEnum> LevelPattern => _levelPattern;

        /// <summary>
        /// True only if both lists exist, have the same length and hold equal keys at every index.
        /// For example, Key1, Key2, Key3 against level 1's four keys fails on length. Two empty
        /// lists match.
        /// </summary>
        public bool IsPatternMatch(List<KeyTypeEnum> userPattern)
        {
            if (_levelPattern == null || userPattern == null)
                return false;

            if(_levelPattern.Count != userPattern.Count)
                return false;

            for(int i = 0; i < _levelPattern.Count; i++)
            {
                if(_levelPattern[i] != userPattern[i])
                    return false;
            }

            return true;
        }
    }
}
