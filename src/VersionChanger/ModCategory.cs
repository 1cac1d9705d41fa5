/*
 * Wraps a category index that converts implicitly to and from int; any value outside 0 to 10
 * becomes 0, and its text is the translation stored under "category_" plus the index.
 */
namespace Elvelor.Terminal.VersionChanger
{
    public class ModCategory
    {
        public const int CategoryCount = 11;
        private int mCategory;

        public ModCategory(int i)
        {
            if (i >= 0 && i < CategoryCount)
                mCategory = i;
            else
                mCategory = 0;
        }

        public static implicit operator ModCategory(int i)
        {
            return new ModCategory(i);
        }

        public static implicit operator int(ModCategory category)
        {
            return category.mCategory;
        }

        public override string ToString()
        {
            return Translation.get("category_" + mCategory);
        }
    }
}
