#pragma warning disable 1591

namespace DriverEditor.Dialogs {
    
    
    /// <summary>
    /// TagIntegrationDlg
    /// </summary>
    public partial class TagIntegrationDlg : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        private partial class MemberItem : ObservableObject {

            public MemberItem() {
                this.isSelected = true;
                this.childList = new System.Collections.ObjectModel.ObservableCollection<TagIntegrationDlg.MemberItem>();
            }
            
            private void SetSelectedRecursive(bool selected, bool notifyOwner) {
                if ((this.isSelected != selected)) {
                    this.isSelected = selected;
                    this.RaisePropertyChanged("IsSelected");
                    foreach (TagIntegrationDlg.MemberItem child in this.Children) {
                        child.SetSelectedRecursive(selected, false);
                    }
                    if (notifyOwner) {
                        this.GetOwner()?.InvokeInitialized();
                    }
                }
            }
        }
    }
}

#pragma warning restore 1591
