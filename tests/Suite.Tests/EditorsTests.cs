using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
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

    public enum NoteLevel { Low, High }

    // A settings object whose properties a property grid shows as PropertyWrapper rows.
    public class NoteSettings : INotifyPropertyChanged
    {
        NoteSettings child;

        public NoteLevel Level { get; set; }

        public int? Limit { get; set; }

        public int Count { get; set; }

        public NoteSettings Child { get => child; set { child = value; Raise(nameof(Child)); } }

        public event PropertyChangedEventHandler PropertyChanged;

        public void Raise(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    public class EditorsTests
    {
        [Fact]
        public void PropertyRowSetsItsValueAndReportsItsChanges()
        {
            var settings = new NoteSettings { Child = new NoteSettings() };
            PropertyWrapper Row(string name) => new PropertyWrapper(settings, null, typeof(NoteSettings).GetProperty(name));

            Row("Level").ContentValue = "High";
            Row("Limit").ContentValue = 5;
            Assert.Equal((NoteLevel.High, (int?)5), (settings.Level, settings.Limit));

            // A value the property rejects leaves later changes of the row reported.
            var count = Row("Count");
            int counted = 0;
            count.PropertyChanged += (s, e) => counted++;
            Assert.ThrowsAny<FormatException>(() => count.ContentValue = "many");
            settings.Raise("Count");
            Assert.Equal(1, counted);

            // Changes inside a child set later are reported, the replaced child's are not.
            var child = Row("Child");
            int changed = 0;
            child.PropertyChanged += (s, e) => changed++;
            var old = settings.Child;
            settings.Child = new NoteSettings();
            old.Raise("Count");
            Assert.Equal(1, changed);
            settings.Child.Raise("Count");
            Assert.Equal(2, changed);

            // A disposed row no longer listens.
            child.Dispose();
            settings.Child = new NoteSettings();
            Assert.Equal(2, changed);
        }

        [Fact]
        public void DocumentTitleFollowsItsDocumentUntilDisposed()
        {
            var doc = new NoteDocument();
            var title = new DocumentTitle(doc);
            int changed = 0;
            title.PropertyChanged += (s, e) => changed++;
            doc.IsDirty = true;
            title.Dispose();
            doc.IsDirty = false;
            Assert.Equal(1, changed);
        }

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
                var doc = new NoteDocument { Text = "pump 1", Editor = editor, HasFile = true, EngineeringPassword = "Station7" };
                doc.Path = System.IO.Path.Combine(editor.Path, "Plant.note");
                doc.Save();
                // The file keeps the engineering password's hash, not the password.
                Assert.DoesNotContain("Station7", File.ReadAllText(doc.Path));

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

            // A new edit after an undo ends the redo history: the undone step no longer fits the grid.
            history.Undo();
            history.Do(new TagsGridReplaceMemento(0, 1, 0, row.Tag, row.Item));
            Assert.False(history.CanRedo);
            Assert.Equal(0, history.RedoCount);

            // Undo of a row typed into the empty first row removes it, and redo puts it back above the untouched row below.
            var typed = new TagsListItem { Tag = "Pump1", Item = "1" };
            var below = new TagsListItem { Tag = "Pump2", Item = "2" };
            var rows = new Collection<TagsListItem> { typed, below };
            history = new UndoRedoHistory<ArrayList>(new ArrayList { rows, new List<TagsListItem>() });
            history.Do(new TagsGridReplaceMemento(0, 1, 0, "", ""));

            history.Undo();
            Assert.Equal(new[] { "Pump2" }, rows.Select(r => r.Tag));

            history.Redo();
            Assert.Equal(new[] { ("Pump1", "1"), ("Pump2", "2") }, rows.Select(r => (r.Tag, r.Item)));
        }
    }
}
