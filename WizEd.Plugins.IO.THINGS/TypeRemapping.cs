/*
 * Pairs an old thing type number with the new one it maps to.
 */
namespace WizEd.Plugins.IO.THINGS
{
    class TypeRemapping
    {
        public int OldType { get; set; }
        public int NewType { get; set; }

        public TypeRemapping(int oldNum, int newNum)
        {
            this.OldType = oldNum;
            this.NewType = newNum;
        }

        public override string ToString()
        {
            // Old type 9 and new type 3004 display as "9 -> 3004".
            return OldType + " -> " + NewType;
        }
    }
}
