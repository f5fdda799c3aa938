using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using WPFHelpers.Controls.Images;


namespace WPFHelpers.Custom
{
	/// <summary>
	/// Filtert eine Ansicht von ImagesItem-Einträgen anhand des Textes einer TextBox (Titel beginnt mit dem Text).
	/// </summary>
	internal class WatermarkTextboxFiterImagesCollectionView
	{
		/// <summary>
		/// Shared by both lambdas, so the filter always reads the text last stored here.
		/// </summary>
		public WatermarkTextboxFiterImagesCollectionView(ICollectionView itemSourceView, TextBox st)
		{

			string filterText = st.Text;
			itemSourceView.Filter = o =>
			{
				if ( string.IsNullOrEmpty( filterText ) )
					return true;
				if ( !( o is ImagesItem view ) || view.Title == null )
					return false;
				return view.Title.ToUpper().StartsWith( filterText.ToUpper() );
			};
			st.TextChanged += ( aa, bb ) =>
			{
				filterText = st.Text;
				// Changing filterText alone does not re-run the filter, so Refresh reapplies it to
				// every item.
				itemSourceView.Refresh();
			};
		}



	}

}
