/*
 * Counts delimiter-separated tokens in editor lines, updates each smart item's stored line to
 * match its anchor, gathers tags from nested tag structures and reads a recipe from XML.
 * GetNumberOfColumnsTokens joins the inline text of one paragraph and passes it to
 * CountTokensInLine. CollectTags recurses through vectors and tag managers into one list. Before
 * enumerating a dynamic vector it grows the vector under that vector's mutex. LoadRecipe2 returns
 * null on any failure and logs the error instead of throwing.
 */
using System;
using System.Windows.Documents;
using System.Windows.Controls;
using Kernel.Helpers;
using Kernel.Messages;
using Editors;
using System.IO;
using Kernel.Tag;
using System.Xml.Serialization;
using System.Collections.Generic;
using ConfigSuite.ProjectSettings;
using System.Xml.Schema;
using System.IO.Compression;
using System.Threading;
using ConfigSuite.Internationalization;
using RecipeEditor.Objects.Properties;
using System.Linq;
using RecipeEditor.Objects;

namespace RecipeEditor;

public partial class RecipeDocument : AbstractDocument, Kernel.Tag.IReferencedObject
{
  public int CountTokensInLine (string sLine )
  {
    int iToken = 0;
    bool bTokenFound = false;
    // A token starts at a letter, digit or symbol character. A period also counts when comma is a
    // delimiter, and a comma when period is. With delimiters ' ' and ',', "ab, 3.5" gives 2.
    // Characters that are neither kind leave the current token open.
    for (int i = 0 ; i < sLine.Length ; i++ )
    {
      if ( char.IsLetterOrDigit ( sLine [ i ] ) || SymbolChars.Contains ( sLine [ i ] )
        || ( TokenDelimiters.Contains ( '.' ) && sLine [ i ] == ',' )
        || ( TokenDelimiters.Contains ( ',' ) && sLine [ i ] == '.' ) )
      {
        if ( !bTokenFound )
        {
          iToken++;
        }
        bTokenFound = true;
      }
      if ( TokenDelimiters.Contains ( sLine [ i ] ) )
      {
        bTokenFound = false;
        // Skips the whole delimiter run, so consecutive delimiters end only one token.
        while ( i < sLine.Length && TokenDelimiters.Contains ( sLine [ i ] ) )
        {
          i++;
        }
        // Steps back so the loop's increment lands on the first character after the run.
        i--;
      }
    }
    return iToken;
  }
  public int GetNumberOfColumnsTokens ( int line , int token , RichTextBox oEditor )
  {
    if ( oEditor != null)
    {
      string sLine = "";
      // Any line outside the block range, a block that is not a paragraph, or an empty paragraph
      // yields 0.
      if(line>=0&&line<oEditor.Document.Blocks.Count)
      {
        if ( oEditor.Document.Blocks.ElementAt ( line ) is Paragraph
        && (object)oEditor.Document.Blocks.ElementAt ( line ) != null
        && ( (Paragraph)oEditor.Document.Blocks.ElementAt ( line ) ).Inlines.Count > 0 )
        {
          foreach ( Inline run in ( ( Paragraph ) oEditor.Document.Blocks.ElementAt ( line ) ).Inlines )
          {
            TextRange textRange = new TextRange ( run.ContentStart , run.ContentEnd );
            sLine += textRange.Text;
          }
          // Counts tokens from the 1-based position to the end of the line. With 5 tokens and
          // token 2 the result is 4. The result is not clamped, so a position past the end gives
          // zero or less.
          return CountTokensInLine(sLine)-(token-1);
        }
      }
    }
    return 0;
  }
  public void FixItemsLine(RichTextBox oEditor )
  {
    int iSaveLine;
    foreach ( SmartItem oSmartItem in SmartConfig.SmartItems )
    {
      iSaveLine = GetAnchorLine ( oEditor , oSmartItem);
      // IsDirty is set only when an item's line actually moves.
      if ( iSaveLine != oSmartItem.Line )
      {
        oSmartItem.Line = iSaveLine;
        IsDirty = true;
      }
    }
  }
  private List<Kernel.Tag.ITag> CollectTags ( Kernel.Tag.ITypeString oTagString , int iSize , List<ITag> olTags )
  {
    if ( olTags == null )
    {
      olTags = new List<ITag> ();
    }
    if ( oTagString is Kernel.Tag.ITag )
    {
      // Stops adding once the list holds iSize tags, although the recursion still walks the rest
      // of the structure.
      if ( olTags.Count < iSize )
      {
        olTags.Add ( oTagString as Kernel.Tag.ITag );
      }
    } 
    else if ( oTagString is Kernel.Tag.AbstractVector )
    {
      if ( oTagString is Kernel.Tag.DynamicVector )
      {
        bool createdNew = false;
        bool bChanged=false;
        
        // The vector keeps its one mutex, as the driver engines use it, so no handle is made per call.
        if (((Kernel.Tag.DynamicVector)oTagString).mutex == null)
          ((Kernel.Tag.DynamicVector)oTagString).mutex = new Mutex(true , oTagString.AtomicName, out createdNew);
        // A freshly created mutex is already owned because initiallyOwned is true. An existing
        // one, including one reused from an earlier call, must be waited for.
        if (!createdNew)
        {
          ((Kernel.Tag.DynamicVector)oTagString).mutex.WaitOne();
        }
              
        try
        {
          // Starts at the current Size1, so only the missing elements up to iSize are added.
          for ( int i = ((Kernel.Tag.DynamicVector)oTagString).Size1.ValueInt ; i < iSize ; i++ )
          {
            ( (Kernel.Tag.DynamicVector)oTagString ).Add ( false , true );
            bChanged = true;
          }
        }
        catch ( System.Exception )
        {
        }
        finally
        {
          ( (Kernel.Tag.DynamicVector)oTagString).mutex.ReleaseMutex ();
          // The update notice is raised only when elements were added, even if adding later threw.
          if(bChanged)
          {
            OnUpdateMTVDynamic(oTagString.AtomicName);
          }
        }
      }
      ( (Kernel.Tag.AbstractVector)oTagString ).Reset ();
      while ( ( (Kernel.Tag.AbstractVector)oTagString ).MoveNext () )
      {
        Kernel.Tag.ITypeString oTag = ( (Kernel.Tag.AbstractVector)oTagString ).Current;
        CollectTags ( oTag , iSize , olTags  );
      }
    }
    else if ( oTagString is Kernel.Tag.TagManager )
    {
      for ( int i = 0 ; i < ( (Kernel.Tag.TagManager)oTagString ).Tags.Count ; i++ )
      {
        Kernel.Tag.ITypeString oTag = ( (Kernel.Tag.TagManager)oTagString ).Tags [ i ] as Kernel.Tag.ITypeString;
        CollectTags ( oTag , iSize , olTags  );
      }
    }
    return olTags;
  }
  private Recipe LoadRecipe2 (string sFileName )
  {
    FileStream inputFile = null;
    try
    {
      // A null or empty file name returns null without logging.
      if ( String.IsNullOrEmpty ( sFileName ) )
      {
        return null;
      }
      else
      {
        inputFile = new FileStream ( sFileName , FileMode.Open ,
         FileAccess.Read , FileShare.Read );
      }
      // A file that exists but is not a Recipe also yields null through the as cast.
      return new XmlSerializer ( typeof ( Recipe ) ).Deserialize ( inputFile ) as Recipe;
    }
    catch ( System.Exception oEx )
    {
      /* Log this exception, but under normal
       * circumstances, do not change the flags*/
      RuntimeLogger.Log ( LogLevel.MessageSeverity.Error , RuntimeSource.Recipe ,
      String.Format(StringTable.RecipeDocument_ErrorLoadingDocument,Name)
      , oEx );
    }
    finally
    {
      if ( inputFile != null )
      {
        inputFile.Close ();
        inputFile.Dispose ();
      }
    }
    return null;
  }
}
