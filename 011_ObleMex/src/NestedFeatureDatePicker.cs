using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ObleMex
{
    /// <summary>
    /// A date sub-option created when its parent option is ticked. Feature.IsChecked finds and
    /// removes it by Text.
    /// </summary>
    public class NestedFeatureDatePicker : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Feature stores a culture-formatted date string here. SelectedDate is kept separately and
        /// is not updated from this value.
        /// </summary>
        string dateValue = string.Empty;

        string text = string.Empty;

        string mandatoryFieldtext = string.Empty;

        /// <summary>
        /// The date is captured when the object is created, so it can differ from Value if the two
        /// are written at different times.
        /// </summary>
        DateTime selectedDate = DateTime.Now;

        Product product;

        bool isMandatory;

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
        /// Get or set the selected date.
        /// </summary>
        public string Value
        {
            get { return dateValue; }
            set { dateValue = value; RaisePropertyChanged(nameof(Value)); }
        }

        /// <summary>
        /// Get or set the feature text.
        /// </summary>
        public string Text
        {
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
        /// Get or set the Mandatory field text.
        /// </summary>
        public string MandatoryFieldText
        {
            get { return mandatoryFieldtext; }
            set { mandatoryFieldtext = value; RaisePropertyChanged(nameof(MandatoryFieldText)); }
        }

        /// <summary>
        /// Get or set the nested feature datepicker selected date.
        /// </summary>
        public DateTime SelectedDate
        {
            get { return selectedDate; }
            set { selectedDate = value; RaisePropertyChanged(nameof(SelectedDate)); }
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
