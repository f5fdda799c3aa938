/*
 * Removes or replaces a keyword in source text wherever it appears outside quoted strings and is
 * followed by a space, and releases three references on disposal. The static helper rescans after
 * each edit, so each match index refers to the text as edited so far.
 */
using System;
using System.Text.RegularExpressions;

namespace WPFHelpers.Compilers {

    public partial class CsToJsObject : IDisposable
    {
        public static string RemoveSpecificStringFromCode( string stringToRemove, string codeToReplace, string stringToReplace = "" ) {
            if( string.IsNullOrEmpty( stringToRemove ) ) {
                return codeToReplace;
            }

            if( string.IsNullOrEmpty( codeToReplace ) ) {
                return codeToReplace;
            }

            // Nothing to do when the whole code already equals the replacement, compared
            // case-insensitively.
            if( codeToReplace.ToLower() == stringToReplace.ToLower() ) {
                return codeToReplace;
            }

            string tempCodeToReplace = codeToReplace;

            // Only occurrences outside quoted strings and followed by a space are matched
            Regex regexToMatch = new( @"(?<=^([^""']|""[^""]*"")*\b)" + stringToRemove + @"(?= (\s*))", RegexOptions.IgnoreCase );
            MatchCollection matchCollection = regexToMatch.Matches( tempCodeToReplace.ToLower() );
            int searchStartIndex = 0;

            // Only the first match is used per pass; e.g. removing var with replacement let turns
            // "var x = 1" into "let x = 1", then scanning resumes after the inserted let so it is
            // not matched again.
            while( matchCollection.Count > 0 ) {
                Match matchToReplaceAfter = matchCollection[ 0 ];

                tempCodeToReplace = tempCodeToReplace.Remove( matchToReplaceAfter.Index, matchToReplaceAfter.Length );

                if( !string.IsNullOrEmpty( stringToReplace ) ) {
                    tempCodeToReplace = tempCodeToReplace.Insert( matchToReplaceAfter.Index, stringToReplace );
                    searchStartIndex = matchToReplaceAfter.Index + stringToReplace.Length;
                }

                // With no replacement, searchStartIndex stays put, so the next scan starts from
                // the same point on the shortened text.
                matchCollection = regexToMatch.Matches( tempCodeToReplace.ToLower(), searchStartIndex );
            }

            return tempCodeToReplace;
        }

        public void Dispose()
        {
            this.Dispose( true );
            GC.SuppressFinalize( this );
        }

        public void Dispose( bool disposing )
        {
            // Guards against repeated cleanup; the flag is set only on the disposing path.
            if( !this.Mbdx5BPUAxC )
            {
                if( disposing )
                {
                    this.dsdxsQr4Usp = null;
                    this.WgLxszgFevH = null;
                    this.W5Nx5EG1uGZ = null;

                    this.Mbdx5BPUAxC = true;
                }
            }
        }
    }

}
