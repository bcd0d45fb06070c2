/*
 * Holds the display state of one nested entry: a Product reference, a link, name and control
 * strings, label text and visibility, tooltip-button visibility, lists of type and context
 * choices, XML combo items, a value with its data type, and mandatory and data-binding flags.
 * Every property except Product stores the incoming value and then calls RaisePropertyChanged with
 * its own name. Listeners on PropertyChanged therefore hear of each assignment after the field
 * already holds the new value. Nothing is validated or derived; other code fills these properties
 * and reads them back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Xml.Linq;

namespace ObleMex
{
    /// <summary>
    /// Setters do not compare old and new values, so assigning the same value twice fires two
    /// notifications.
    /// </summary>
    public class NestedProduct : INotifyPropertyChanged
    {
        #region Nested Constructor

        public NestedProduct()
        {
        }
        #endregion

        #region Nested Feature       

        /// <summary>
        /// Product is the one property whose setter raises no notification, so listeners are not
        /// told when it is replaced.
        /// </summary>
        Product product;
        /// <summary>
        /// The model, dbContext and feature consists
        /// </summary>
        public Product Product
        {
            get { return this.product; }
            set
            {
                product = value;
            }
        }

        /// <summary>
        /// Assigns the provided name to the url link
        /// </summary>        
        private string navigateUrl = string.Empty;
        public string NavigateUrl
        {
            get { return this.navigateUrl; }
            set
            {
                navigateUrl = value;
                // The string passed must match the property name exactly; a listener filtering on
                // "NavigateUrl" sees nothing under any other spelling.
                this.RaisePropertyChanged("NavigateUrl");
            }
        }

        /// <summary>
        /// Assigns the provided name to the UI
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                name = value;
                this.RaisePropertyChanged("Name");
            }
        }
        /// <summary>
        /// The string fields start as empty strings rather than null, so reading one before
        /// assignment never yields null.
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// Assigns the provided control name to the UI
        /// </summary>
        public string Control
        {
            get { return this.control; }
            set
            {
                control = value;
                this.RaisePropertyChanged("Control");
            }
        }
        private string control = string.Empty;

        /// <summary>
        /// Assigns the label with visibility as Visible/Collapsed
        /// </summary>
        private Visibility labelVisibility = Visibility.Collapsed;
        /// <summary>
        /// Starts Collapsed, so the label stays hidden until code sets it to Visible.
        /// </summary>
        public Visibility LabelVisibility
        {
            get
            {
                return labelVisibility;
            }
            set
            {
                labelVisibility = value;
                RaisePropertyChanged("LabelVisibility");
            }
        }

        /// <summary>
        /// Has no initializer, so it takes the enum's zero default, Visibility.Visible; the tooltip
        /// button therefore starts shown while the label starts collapsed.
        /// </summary>
        private Visibility tooltipButtonVisibility;

        /// <summary>
        /// Assigns the tooltip button with visibility as Visible/Collapsed
        /// </summary>
        public Visibility TooltipButtonVisibility
        {
            get
            {
                return tooltipButtonVisibility;
            }
            set
            {
                tooltipButtonVisibility = value;
                RaisePropertyChanged("TooltipButtonVisibility");
            }
        }
        /// <summary>
        /// Assigns the label content
        /// </summary>
        private string labelContent = string.Empty;
        public string LabelContent
        {
            get
            {
                return labelContent;
            }
            set
            {
                labelContent = value;
                RaisePropertyChanged("LabelContent");
            }
        }

        /// <summary>
        /// The sequence is stored as given and starts null; if it is a deferred query it is
        /// re-evaluated on every enumeration, and changes through the caller's reference raise no
        /// notification here.
        /// </summary>
        private IEnumerable<string> modelTypes;
        public IEnumerable<string> ModelTypes
        {
            get
            {
                return modelTypes;
            }
            set
            {
                this.modelTypes = value;
                RaisePropertyChanged("ModelTypes");
            }
        }

        private IEnumerable<string> dbContext;
        public IEnumerable<string> DbContext
        {
            get
            {
                return dbContext;
            }
            set
            {
                this.dbContext = value;
                RaisePropertyChanged("DbContext");
            }
        }

        /// <summary>
        /// Starts false; bindings and the notification string must repeat this exact spelling of
        /// the name.
        /// </summary>
        private bool isDataBinidng = false;
        public bool IsDataBinidng
        {
            get
            {
                return isDataBinidng;
            }
            set
            {
                this.isDataBinidng = value;
                RaisePropertyChanged("IsDataBinidng");
            }
        }

        /// <summary>
        /// Starts null; only replacing the whole list raises a notification, because List&lt;T&gt;
        /// reports no adds or removes of its own.
        /// </summary>
        private List<XElement> comboTypes;
        public List<XElement> ComboTypes
        {
            get
            {
                return comboTypes;
            }
            set
            {
                this.comboTypes = value;
                RaisePropertyChanged("ComboTypes");
            }
        }
        private bool isMandatory;
        public bool IsMandatory
        {
            get
            {
                return isMandatory;
            }
            set
            {
                this.isMandatory = value;
                RaisePropertyChanged("IsMandatory");
            }
        }

        private string dataSource = string.Empty;
        public string DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                dataSource = value;
                this.RaisePropertyChanged("DataSource");
            }
        }

        private string dataType = string.Empty;
        public string DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
                this.RaisePropertyChanged("DataType");
            }
        }

        /// <summary>
        /// The underscore keeps the field apart from the setter's implicit value parameter, so the
        /// assignment below reads unambiguously.
        /// </summary>
        private string _value = string.Empty;
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                this.RaisePropertyChanged("Value");
            }
        }

        private string nestedFeature = string.Empty;
        public string NestedFeature
        {
            get
            {
                return nestedFeature;
            }
            set
            {
                nestedFeature = value;
                RaisePropertyChanged("NestedFeature");
            }
        }

        private string fieldType = string.Empty;
        public string FieldType
        {
            get { return fieldType; }
            set
            {
                fieldType = value;
                RaisePropertyChanged("FieldType");
            }
        }

        private string mandatoryFieldtext = string.Empty;
        public string MandatoryFieldText
        {
            get { return mandatoryFieldtext; }
            set
            {
                mandatoryFieldtext = value;
                RaisePropertyChanged("MandatoryFieldText");
            }
        }
        #endregion 
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Event Handler for INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Members
        #region RaisePropertyChanged
        /// <summary>
        /// Raises a change notification indicating that a property value has changed.
        /// </summary>
        /// <param name="propertyname">Property name</param>
        public void RaisePropertyChanged(string propertyname)
        {
            // With no handler attached the event is null and the call is skipped, so properties
            // may be set before anyone subscribes; being public, it also lets outside code
            // announce any name.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
        #endregion 
    }
}
