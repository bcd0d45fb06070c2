using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace ObleMex
{
    /// <summary>
    /// A text-box sub-option. The data-binding branch of Feature.IsChecked creates it, and it also
    /// carries label, tooltip popup and visibility state for the UI.
    /// </summary>
    public class TextBoxFeatures : INotifyPropertyChanged
    {
        string navigateUrl = string.Empty;

        string text = string.Empty;

        string mandatoryFieldtext = string.Empty;

        string datasource = string.Empty;

        string adaptorTypes = string.Empty;

        bool isMandatory;

        /// <summary>
        /// The label is hidden until a value is copied from the nested definition. The other
        /// Visibility fields default to Visible, which is enum value 0.
        /// </summary>
        Visibility labelVisibility = Visibility.Collapsed;

        Product product;

        /// <summary>
        /// IsOpen, HorizontalOffset and PlacementTarget together control the tooltip popup shown
        /// for this field.
        /// </summary>
        bool isOpen;

        double horizontalOffset;

        UIElement placementTarget;

        string labelContent = string.Empty;

        Visibility textboxVisibility;

        Visibility tooltipButtonVisibility;

        string textboxvalue = string.Empty;

        ObservableCollection<string> controls = new ObservableCollection<string>();

        /// <summary>
        /// Get or set the parent Product element.
        /// </summary>
        public Product Product
        {
            // The parent is set without change notification, so UI bindings do not refresh when it
            // is reassigned.
            get { return product; }
            set { product = value; }
        }

        /// <summary>
        /// Get or set the navigate url value.
        /// </summary>
        public string NavigateUrl
        {
            get { return navigateUrl; }
            set { navigateUrl = value; RaisePropertyChanged(nameof(NavigateUrl)); }
        }

        /// <summary>
        /// Get or set the feature text.
        /// </summary>
        public string Text
        {
            get { return text; }
            // Feature matches and removes entries by this Text, so it has to stay equal to the
            // nested definition's Name.
            set { text = value; RaisePropertyChanged(nameof(Text)); }
        }

        /// <summary>
        /// Get or set the mandatory field text.
        /// </summary>
        public string MandatoryFieldText
        {
            get { return mandatoryFieldtext; }
            set { mandatoryFieldtext = value; RaisePropertyChanged(nameof(MandatoryFieldText)); }
        }

        /// <summary>
        /// Get or set the datasource value.
        /// </summary>
        public string DataSource
        {
            get { return datasource; }
            set { datasource = value; RaisePropertyChanged(nameof(DataSource)); }
        }

        /// <summary>
        /// Get or set the adaptor types value.
        /// </summary>
        public string AdaptorTypes
        {
            get { return adaptorTypes; }
            set { adaptorTypes = value; RaisePropertyChanged(nameof(AdaptorTypes)); }
        }


        /// <summary>
        /// Get or set the textbox visibility.
        /// </summary>
        public Visibility TextboxVisibility
        {
            get { return textboxVisibility; }
            set { textboxVisibility = value; RaisePropertyChanged(nameof(TextboxVisibility)); }
        }

        /// <summary>
        /// Get or set the Label visibility.
        /// </summary>
        public Visibility LabelVisibility
        {
            get { return labelVisibility; }
            set { labelVisibility = value; RaisePropertyChanged(nameof(LabelVisibility)); }
        }

        /// <summary>
        /// Get or set the Tooltip button visibility.
        /// </summary>
        public Visibility TooltipButtonVisibility
        {
            get { return tooltipButtonVisibility; }
            set { tooltipButtonVisibility = value; RaisePropertyChanged(nameof(TooltipButtonVisibility)); }
        }

        /// <summary>
        /// Get or set the isopen property to show the tooltip.
        /// </summary>
        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; RaisePropertyChanged(nameof(IsOpen)); }
        }

        /// <summary>
        /// Get or set the close positon of tooltip.
        /// </summary>
        public double HorizontalOffset
        {
            get { return horizontalOffset; }
            set { horizontalOffset = value; RaisePropertyChanged(nameof(HorizontalOffset)); }
        }

        /// <summary>
        /// Get or set the tooltip popup position.
        /// </summary>
        public UIElement PlacementTarget
        {
            get { return placementTarget; }
            set { placementTarget = value; RaisePropertyChanged(nameof(PlacementTarget)); }
        }

        /// <summary>
        /// Get or set the label content.
        /// </summary>
        public string LabelContent
        {
            get { return labelContent; }
            set { labelContent = value; RaisePropertyChanged(nameof(LabelContent)); }
        }

        /// <summary>
        /// Get or set the textbox value.
        /// </summary>
        public string TextBoxValue
        {
            get { return textboxvalue; }
            set { textboxvalue = value; RaisePropertyChanged(nameof(TextBoxValue)); }
        }

        /// <summary>
        /// Get or set the features associated with the feature
        /// </summary>
        public ObservableCollection<string> Controls
        {
            get
            {
                return controls;
            }
            set { controls = value; RaisePropertyChanged(nameof(Controls)); }
        }

        /// <summary>
        /// Get or set the mandatory feature.
        /// </summary>
        public bool IsMandatory
        {
            get { return isMandatory; }
            set { isMandatory = value; RaisePropertyChanged(nameof(IsMandatory)); }
        }

        #region Property Change Callback

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Get or value property change callback
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        #endregion
    }
}
