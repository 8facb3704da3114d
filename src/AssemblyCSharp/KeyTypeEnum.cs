/*
 * Five key values that the player collects and plays as notes, plus None.
 */
namespace AssemblyCSharp
{
    public enum KeyTypeEnum
    { 
        None = 0,
        Key1 = 1,
        Key2 = 2,
        Key3 = 3,
        Key4 = 4,
        Key5 = 5
    }
}
