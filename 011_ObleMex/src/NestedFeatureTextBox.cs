using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace ObleMex
{
    /// <summary>
    /// A plain or numeric text-box sub-option. Feature.IsChecked keeps it in NestedTextBoxFeature
    /// or NestedNumericTextBoxFeature and removes it by Text.
    /// </summary>
    public class NestedFeatureTextBox : INotifyPropertyChanged
    {   
        #region Variables

        string navigateUrl = string.Empty;

        string controlFeatureText = string.Empty;

        /// <summary>
        /// This is the entered value. It starts out empty, and Feature never sets it.
        /// </summary>
        string timeValue = string.Empty;

        string text = string.Empty;

        string mandatoryFieldtext = string.Empty;

        bool isMandatory;

        double horizontalOffset;

        UIElement placementTarget;

        /// <summary>
        /// The label stays collapsed unless it is changed, since Feature sets only Text, Product
        /// and the mandatory fields.
        /// </summary>
        Visibility labelVisibility = Visibility.Collapsed;

        string labelContent = string.Empty;

        Visibility tooltipButtonVisibility;

        Product product;

        #endregion

        #region Property

        /// <summary>
        /// Get or set the parent product element.
        /// </summary>
        public Product Product
        {
            get { return product; }
            set { product = value; }
        }

        /// <summary>
        /// Get or set the Navigate url value.
        /// </summary>
        public string NavigateUrl
        {
            get { return navigateUrl; }
            set { navigateUrl = value; RaisePropertyChanged(nameof(NavigateUrl)); }
        }

        /// <summary>
        /// Get or set the control feature text.
        /// </summary>
        public string ControlFeatureText
        {
            get { return controlFeatureText; }
            set { controlFeatureText = value; RaisePropertyChanged(nameof(ControlFeatureText)); }
        }

        /// <summary>
        /// Get or set the nested feature textbox value.
        /// </summary>
        public string Value
        {
            get { return timeValue; }
            set { timeValue = value; RaisePropertyChanged(nameof(Value)); }
        }

        /// <summary>
        /// Get or set the feature text.
        /// </summary>
        public string Text
        {
            // Text is the sub-option's Name and serves as its identity when unticking.
            get { return text; }
            set { text = value; RaisePropertyChanged(nameof(Text)); }
        }

        /// <summary>
        /// Get or set the mandatory feature.
        /// </summary>
        public bool IsMandatory
        {
            get { return isMandatory; }
            set { isMandatory = value; RaisePropertyChanged(nameof(IsMandatory)); }
        }

        /// <summary>
        /// Get or set the horizontal offset.
        /// </summary>
        public double HorizontalOffset
        {
            get { return horizontalOffset; }
            set { horizontalOffset = value; RaisePropertyChanged(nameof(HorizontalOffset)); }
        }

        /// <summary>
        /// Get or set the items target placement.
        /// </summary>
        public UIElement PlacementTarget
        {
            get { return placementTarget; }
            set { placementTarget = value; RaisePropertyChanged(nameof(PlacementTarget)); }
        }

        /// <summary>
        /// Get or set the Mandatory field text.
        /// </summary>
        public string MandatoryFieldText
        {
            get { return mandatoryFieldtext; }
            set { mandatoryFieldtext = value; RaisePropertyChanged(nameof(MandatoryFieldText)); }
        }

        /// <summary>
        /// Get or set the label visibility.
        /// </summary>
        public Visibility LabelVisibility
        {
            get { return labelVisibility; }
            set { labelVisibility = value; RaisePropertyChanged(nameof(LabelVisibility)); }
        }

        /// <summary>
        /// Get or set the tooltip button visibility.
        /// </summary>
        public Visibility TooltipButtonVisibility
        {
            get { return tooltipButtonVisibility; }
            set { tooltipButtonVisibility = value; RaisePropertyChanged(nameof(TooltipButtonVisibility)); }
        }

        /// <summary>
        /// Get or set the labels text content.
        /// </summary>
        public string LabelContent
        {
            get { return labelContent; }
            set { labelContent = value; RaisePropertyChanged(nameof(LabelContent)); }
        }
        #endregion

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
