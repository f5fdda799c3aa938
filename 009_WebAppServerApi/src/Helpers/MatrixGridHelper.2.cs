/*
 * Resolves a data source name to a tag and turns its vector sizes into a grid layout. The result
 * is null when the tag is not found, has an unhandled type, or a step throws.
 */
using Kernel.Tag;
using ServiceCommonTypes.Tags;

namespace WebAppServerApi.Helpers;

public class MatrixGridHelper {
    
    private static MatrixGridHelper _instance = null;
    
    public static MatrixGridConfig GenerateMatrixGrid(string dataSource) {

        MatrixGridConfig config = null;
        ITypeString iTypeString = null;
        // Accepts the name with or without a leading "@"; "@Temp" and "Temp" both become "Temp",
        // so the prefix is added back once.
        string tagName = dataSource.StartsWith("@") ? dataSource.Remove(0,1) : dataSource;
        try {
            using GeneralTagEnumerator tagEnumerator = new GeneralTagEnumerator("@" + tagName, null);
            
            // Only the first enumerated entry is used, and only if it parsed successfully.
            if (tagEnumerator.MoveNext() && tagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.Success) {
                object typeString = TagManager.TagsMap[tagEnumerator.Current.MainTag.ToUpper()];
                var tag = tagEnumerator.FindTag(tagEnumerator.Current);
                if (tag is Vector1Dim) {
                    // A one-dimensional vector of size 5 gives (1, 5, 1, -1).
                    config = new MatrixGridConfig(1, ((Vector1Dim)tag).Size1.ValueInt, 1, -1);
                }
            
                else if (tag is Vector2Dim) {
                    config = new MatrixGridConfig(2, ((Vector2Dim)tag).Size1.ValueInt, ((Vector2Dim)tag).Size2.ValueInt, -1);
                }
                else if (tag is Vector3Dim) {
                    config = new MatrixGridConfig(3, ((Vector3Dim)tag).Size1.ValueInt, ((Vector3Dim)tag).Size2.ValueInt, ((Vector3Dim)tag).Size3.ValueInt);
                }
                else if (tag is DynamicVector) {
                    config = new MatrixGridConfig(1, ((DynamicVector)tag).Size1.ValueInt, 1, -1);
                }
                else if (tag is ITag && !(tag is AbstractVector)) {
                    // A scalar tag becomes a single 1 by 1 cell with 0 as the first argument.
                    config = new MatrixGridConfig(0, 1, 1, -1);
                }
            }
        
        }
        catch {
            // A failure returns whatever config was set before it was thrown.
            return config;
        }

        return config;
    }
    
}
