/*
 * Level numbers 1 to 4, which LevelWorker matches against an integer level.
 */
namespace AssemblyCSharp
{
    public enum LevelEnum
    {
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4
    }
}
