/*
 * Builds a grid configuration for the tag named by a data source string, with or without a leading
 * "@". The name is resolved through a tag enumerator, and the type of the first resolved tag sets
 * the grid's shape. A lookup exception, an unresolved tag or an unmatched type yields null.
 */
using Kernel.Tag;
using ServiceCommonTypes.Tags;


namespace WebAppServerApi.Helpers
{
    public class MatrixGridHelper
    {

        public static MatrixGridConfig GenerateMatrixGrid(string dataSource)
        {
            MatrixGridConfig MatrixGrid = null;
            ITypeString tagData = null;
            string TagName;
            GeneralTagEnumerator TagEnumerator = null;

            // Strips one leading "@" so the enumerator always gets exactly one.
            if (dataSource.StartsWith("@"))
                TagName = dataSource.Remove(0, 1);
            else
                TagName = dataSource;

            try
            {
                TagEnumerator = new GeneralTagEnumerator("@" + TagName, null);
                // Only the first entry is used, and only when its error key is NoError; otherwise
                // tagData stays null.
                if (TagEnumerator.MoveNext())
                {
                    var firstKeyVrsCurent = TagEnumerator.Current.ErrorCode;
                    if (firstKeyVrsCurent.Key == EnumTagStringErrors.NoError)
                    {
                        var enumeratorTagName = TagEnumerator.Current.MainTag.ToUpper();
                        object mappedTag = TagManager.TagsMap[enumeratorTagName];
                        tagData = TagEnumerator.FindTag(TagEnumerator.Current);
                    }
                }
            }
            catch
            {
                // The finally block still disposes the enumerator before this null is returned.
                return MatrixGrid;
            }
            finally
            {
                TagEnumerator?.Dispose();
            }

            switch (tagData)
            {
                case AbstractVector _:
                    // Arguments are dimension count, then three sizes, with -1 for an unused size,
                    // e.g. a 4 by 5 two-dimensional vector gives (2, 4, 5, -1).
                    if (tagData is Vector1Dim)
                        MatrixGrid = new MatrixGridConfig(1, ((Vector1Dim)tagData).Size1.ValueInt, 1, -1);
                    else if (tagData is DynamicVector)
                        MatrixGrid = new MatrixGridConfig(1, ((Vector1Dim)(DynamicVector)tagData).Size1.ValueInt, 1, -1);
                    else if (tagData is Vector2Dim)
                        MatrixGrid = new MatrixGridConfig(2, ((Vector2Dim)tagData).Size1.ValueInt, ((Vector2Dim)tagData).Size2.ValueInt, -1);
                    else if (tagData is Vector3Dim)
                        MatrixGrid = new MatrixGridConfig(3, ((Vector3Dim)tagData).Size1.ValueInt, ((Vector3Dim)tagData).Size2.ValueInt, ((Vector3Dim)tagData).Size3.ValueInt);
                    break;
                case ITag _:
                    // A plain tag becomes a single cell with zero dimensions.
                    MatrixGrid = new MatrixGridConfig(0, 1, 1, -1);
                    break;
            }
            return MatrixGrid;
        }


    }
}
