using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Kernel.Helpers;
using ConfigSuite.Internationalization;

namespace RecipeEditor
{
    public class RecipeEditor : Editors.AbstractEditor
    {
        public RecipeEditor() : base(new RecipeDocumentFactory(), new RecipeViewFactory())
        {
        }

        #region Public Properties

        /// <summary>
        /// Icona del documento - Document icon.
        /// </summary>
        /// <value><c>Icona del documento</c>.<c>Document icon</c>; 
        /// <c>è l'icona da mostrare in cima al documento e nel LogicalView</c><c>
        /// Is the icon to display at the top of the page and LogicalView.</c></value>
        public override System.Windows.Media.Imaging.BitmapImage DocumentIcon
        {
            get
            {
                return WPFHelpers.Res.LoadBmpPackedImage(@"\Icons\RecipeDocument.ico", "RecipeEditor");
            }
        }
        /// <summary>
        /// Nome del editor
        /// </summary>
        /// <value><c>Il nome del editor</c><c>The editor name</c> </value>
        public override string Name
        {
            get
            {
                return StringTable.RecipeEditor_Name;
            }
        }

        /// <summary>
        /// Ottiene l'estenzione.
        /// </summary>
        /// <value>
        /// <c>estenzione del documento</c><c>Document extension. </c>
        /// </value>
        public override string Extention
        {
            get
            {
                // The extension is stored without a dot; every use adds "." itself.
                return "rcp";
            }
        }

        /// <summary>
        /// La cartella del documento di questo editor.
        /// </summary>
        /// <value>The document directory.</value>
        public override string DocDirectory
        {
            get
            {
                return "Recipe";
            }
        }
        /// <summary>
        /// Metodo chiamato in fase di creazione di un nuovo documento.
        /// </summary>
        /// <param name="path">Cartella del docuemnto non ancora esistente</param>
        /// <returns>Ritorna un documento con un path corretto.</returns>
        public override Editors.IDocument CreateDocument(string path)
        {
            Editors.IDocument doc = base.CreateDocument(path);
            // A null result from the base class is passed on unchanged.
            if (doc == null)
                return null;

            // A path that already exists, with or without the extension, is kept as given and no
            // free name is searched for.
            if (Paths.Exists(doc.Path) || Paths.Exists(doc.Path + "." + Extention))
                return doc;

            //controllo che non ci siano altri documenti con lo stesso nome
            //in caso si cambia ripetutamente il nome sino a trovarne uno non esistente
            List<string> openedDocs = this.OnGetOpenedDocuments();
            List<string> docs = new List<string>();
            Paths.GetDocuments(Path, docs, "*." + Extention);

            // The search resumes from the current _unnamedIndex and builds names as the trimmed,
            // diacritic-free editor name plus the index plus ".rcp". With the index at 1,
            // "<Name>1.rcp" is tried first, then "<Name>2.rcp", and so on.
            string filename = System.IO.Path.Combine(path, Paths.RemoveDiacritics(Name.Trim()) + _unnamedIndex.ToString() + "." + Extention);
            // A candidate is skipped if it exists on disk, is already open, or matches by name a
            // document found under Path. The loop ends only when all three checks pass.
            while (File.Exists(filename)
                || (openedDocs != null && openedDocs.Contains(filename))
                || docs.Contains(Paths.GetNameFromPath(filename)))
            {
                _unnamedIndex++;
                filename = System.IO.Path.Combine(path, Paths.RemoveDiacritics(Name.Trim()) + _unnamedIndex.ToString() + "." + Extention);
            }

            doc.Path = filename;
            // The counter is reset after each pick, so the next new document starts its search
            // from 1 again.
            _unnamedIndex = 1;
            return doc;
        }


        /// <summary>
        /// Restituisce l'icona del documento con l'URI corrispondente.
        /// </summary>
        /// <value>
        /// L'icona del documento.
        /// </value>
        public override Uri DocumentIconUri
        {
            get
            {
                return WPFHelpers.Res.GetBmpPackedImageUri(@"\Icons\RecipeDocument.ico", "RecipeEditor");
            }
        }

        /// <summary>
        /// Icona dell'editor - Editor icon.
        /// </summary>
        /// <value><c>Icona dell'editor</c><c>Editor icon</c></value>
        public override System.Windows.Media.Imaging.BitmapImage EditorIcon
        {
            get
            {
                return WPFHelpers.Res.LoadBmpPackedImage(@"\Icons\RecipeEditor.ico", "RecipeEditor");
            }
        }

        /// <summary>
        /// Restituisce l'icona dell'editor con l'URI corrispondente.
        /// </summary>
        /// <value>
        /// L'icona del editor.
        /// </value>
        public override Uri EditorIconUri
        {
            get
            {
                return WPFHelpers.Res.GetBmpPackedImageUri(@"\Icons\RecipeEditor.ico", "RecipeEditor");
            }
        }

        public override bool IncludeInLogicalTree => true;

        public override Editors.ELogicalTreeOrder getLogicalTreeOrder => Editors.ELogicalTreeOrder.NewHeader;

        public override bool IncludeDocsInLogicalTree => true;

        #endregion Public Properties

        #region Public Methods

        #region Upgrade

        /// <summary>
        /// Restituisce <c>true</c> se la versione del progetto non è riconosciuto dalla versione del programma.
        /// </summary>
        public override bool CheckVersion()
        {
            // Returns true only when the comparison against this assembly's file version is
            // negative.
            return ConfigSuite.Configuration.Version.CompareVersion(System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
        }

        public override void UpgradeVersion()
        {
            // The base upgrade runs before the recipe-specific migration.
            base.UpgradeVersion();
            //se l'editor è caricato nel programma è previsto che gli documenti aperti siano IDocument
            if (ConfigSuite.Configuration.Version.CompareVersion("0.15") < 0)
            {
                try
                {
                    //ovviamente l'aggiornamento di un documento deve far sempre riferimento alla versione del
                    //programma corrente.
                    IList<Editors.IDocument> docs = this.LoadAllDocuments();
                    // A null or empty document list skips the migration.
                    if (docs != null && docs.Count > 0)
                    {
                        foreach (Editors.IDocument doc in docs)
                        {
                            // The cast throws if a loaded document is not a RecipeDocument. Only
                            // documents with TypeIndex 1 are migrated; all others are left
                            // untouched.
                            if (((RecipeDocument)doc).TypeIndex != 1)
                                continue;

                            OnUpdateMigratingDocument(doc.FullNameDocument);

                            doc.Save();
                            // Pumping UI messages after each save lets the progress notification
                            // appear while the loop is still running.
                            WPFHelpers.WPFHelper.DoEvents();
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        #endregion

        #endregion Public Methods


    }
}
