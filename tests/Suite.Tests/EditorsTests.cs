using System.Collections;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Editors;
using Editors.Controls;
using Kernel.Helpers;
using Memento;
using Memento.Controls;
using Xunit;

namespace Suite.Tests
{
    // No editor/document subclass of the tree builds within EditorsLnx's references (they live in the
    // engines' editor parts), so the test brings the smallest one.
    [DataContract(Name = "Note", Namespace = "Suite.Tests")]
    public class NoteDocument : AbstractDocument
    {
        [DataMember(Name = "Text")]
        public string Text;

        [DataMember(Name = "Extra")]
        public object Extra;
    }

    // Not a known type of the document's serializer, so writing it fails.
    public class NoteAttachment
    {
    }

    public class NoteDocumentFactory : IDocumentFactory
    {
        public IDocument Create() => new NoteDocument();

        public Type DocumentType => typeof(NoteDocument);
    }

    public class NoteEditor : AbstractEditor
    {
        public NoteEditor() : base(new NoteDocumentFactory(), null)
        {
        }

        public override string Name => "Notes";

        public override string Extention => "note";

        public override string DocDirectory => "Notes";
    }

    public class EditorsTests
    {
        [Fact]
        public void SavedDocumentLoadsBackThroughItsEditor()
        {
            string previous = Paths.ProjectPath;
            string project = Directory.CreateTempSubdirectory("editors").FullName;
            Paths.ProjectPath = project + "/";
            try
            {
                var editor = new NoteEditor();
                Directory.CreateDirectory(editor.Path);
                var doc = new NoteDocument { Text = "pump 1", Editor = editor, HasFile = true };
                doc.Path = System.IO.Path.Combine(editor.Path, "Plant.note");
                doc.Save();

                var loaded = Assert.IsType<NoteDocument>(Assert.Single(editor.LoadAllDocuments()));
                Assert.Equal("pump 1", loaded.Text);
                Assert.Same(editor, loaded.Editor);
                Assert.Equal("Plant", loaded.Name);
                // The backup made during the save is removed once the write succeeded.
                Assert.False(File.Exists(doc.Path + ".bak"));

                // A save whose write fails leaves the edit unsaved: the document stays dirty and
                // the file keeps the last saved text.
                doc.Text = "pump 2";
                doc.Extra = new NoteAttachment();
                doc.IsDirty = true;
                doc.Save();
                Assert.True(doc.IsDirty);
                Assert.Equal("pump 1", Assert.IsType<NoteDocument>(Assert.Single(editor.LoadAllDocuments())).Text);
            }
            finally
            {
                Paths.ProjectPath = previous;
                Directory.Delete(project, true);
            }
        }

        [Fact]
        public void UndoRestoresAGridRowAndRedoPutsTheEditBack()
        {
            var row = new TagsListItem { Tag = "Pump1", Item = "1" };
            var grid = new ArrayList { new Collection<TagsListItem> { row }, new List<TagsListItem>() };
            var history = new UndoRedoHistory<ArrayList>(grid);

            history.Do(new TagsGridReplaceMemento(0, 1, 0, row.Tag, row.Item));
            row.Tag = "Pump2";
            row.Item = "2";

            history.Undo();
            Assert.Equal(("Pump1", "1"), (row.Tag, row.Item));

            history.Redo();
            Assert.Equal(("Pump2", "2"), (row.Tag, row.Item));
            Assert.Equal(1, history.UndoCount);
        }
    }
}
