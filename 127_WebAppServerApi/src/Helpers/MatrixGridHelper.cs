/*
 * Builds a MatrixGridConfig that gives the dimension count and sizes of the tag named by a data
 * source string. The name is resolved through GeneralTagEnumerator, and the sizes are read from
 * the vector type that is found. The result is null when resolution throws, when the first parse
 * reports an error, or when the tag is neither a listed vector type nor an ITag.
 */
using Kernel.Tag;
using ServiceCommonTypes.Tags;
namespace WebAppServerApi.Helpers
{
    public class MatrixGridHelper
    {
        #region Public methods
        public static MatrixGridConfig GenerateMatrixGrid(string dataSource)
        {
            MatrixGridConfig? result = null;
            object? value = null;
            ITypeString? tag = null;
            // The leading "@" is removed and then added back in the call below, so "X" and "@X"
            // resolve the same way.
            if (dataSource.StartsWith("@"))
                dataSource = dataSource.Remove(0, 1);
            var dscr = dataSource;
            try
            {
                using var tagEnumerator = new GeneralTagEnumerator("@" + dscr, null);
                if (tagEnumerator.MoveNext())
                {
                    var errorStatus = tagEnumerator.Current.ErrorCode;
                    // Any error code leaves tag null, so the method returns null.
                    if (errorStatus.Key == EnumTagStringErrors.NoError)
                    {
                        value = TagManager.TagsMap[tagEnumerator.Current.MainTag.ToUpper()];
                        tag = tagEnumerator.FindTag(tagEnumerator.Current);
                    }
                }
            }
            catch
            {
                // Any exception raised while parsing or looking up the tag gives null.
                return result;
            }
            // An AbstractVector that matches none of the four subtypes below leaves result null.
            if (tag is AbstractVector)
            {
                if (tag is Vector1Dim)
                {
                    // Unused sizes are filled with 1 or -1, so a 2-dimensional 4x5 vector gives
                    // (2, 4, 5, -1).
                    result = new MatrixGridConfig(1, ((Vector1Dim)tag).Size1.ValueInt, 1, -1);
                }
                else if (tag is DynamicVector)
                {
                    result = new MatrixGridConfig(1, ((DynamicVector)tag).Size1.ValueInt, 1, -1);
                }
                else if (tag is Vector2Dim)
                {
                    result = new MatrixGridConfig(2, ((Vector2Dim)tag).Size1.ValueInt, ((Vector2Dim)tag).Size2.ValueInt, -1);
                }
                else if (tag is Vector3Dim)
                {
                    result = new MatrixGridConfig(3, ((Vector3Dim)tag).Size1.ValueInt, ((Vector3Dim)tag).Size2.ValueInt, ((Vector3Dim)tag).Size3.ValueInt);
                }
            }
            else if(tag is ITag)
            {
                // A tag that is not a vector is treated as a single cell with zero dimensions.
                result = new MatrixGridConfig(0, 1,1, -1);
            }

            return result;
        }
        #endregion
    }
}
