/*
 * View model for the property generator. When constructed, it loads the type list through
 * TypeModel. It holds the user's comma- or line-separated names, the selected type index and a
 * notify flag, and on command turns each name into C# source for a backing field plus a property.
 * The constructor must run GetTypeList so that DataTypeList is filled and selectedIndex starts at
 * 0 before GeneraCode indexes it. Results go to OutputText, whose setter raises PropertyChanged so
 * bound views refresh.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Microsoft.Expression.Interactivity.Core;
using GeneraProperty.Model;

namespace GeneraProperty.ViewModel
{
    public class TypeViewModel:INotifyPropertyChanged
    {
        #region 变量申明
        private string inputText;

        public string InputText {
            get { return inputText; }
            set {
                inputText = value;
                NotifyPropertyChange("InputText");
            }
        }

        /// <summary>
        /// Index into DataTypeList that picks the type written into generated code; GeneraCode
        /// reads it without a range check, so it must point at an existing entry.
        /// </summary>
        private int selectedIndex;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                NotifyPropertyChange("SelectedIndex");
            }
        }

        /// <summary>
        /// When true, generated setters also call NotifyPropertyChange with the property name.
        /// </summary>
        private bool isGeneraNotice;

        public bool IsGeneraNotice {
            get { return isGeneraNotice; }
            set { 
                isGeneraNotice = value;
                NotifyPropertyChange("IsGeneraNotice");
            }
        }



        private string outputText;

        public string OutputText
        {
            get { return outputText; }
            set { 
                outputText = value;
                NotifyPropertyChange("OutputText");
            }
        }
        #endregion

        #region 执行命令

        private ICommand configCommand;

        /// <summary>
        /// Created lazily on first read and then reused; executing it runs GeneraCode with the
        /// current InputText, selection and flag.
        /// </summary>
        public ICommand LoginCommand {
            get {
                if (configCommand == null)
                    configCommand = new ActionCommand(GeneraCode);
                return configCommand;
            }
        }
        private ObservableCollection<DataType> dataTypeList;

        public ObservableCollection<DataType> DataTypeList
        {
            get { return dataTypeList; }
            // Replacing the collection raises no PropertyChanged; bound views only see changes
            // made inside the collection itself.
            set { dataTypeList = value; }
        }
        #endregion
        #region 构造函数   
        public TypeViewModel() {
            DataTypeList = new ObservableCollection<DataType>();
            // Runs after the empty collection is created; GetTypeList then replaces it with the
            // list read from XML.
            GetTypeList();
        }
        #endregion
        #region 实现PropertyChange
        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChange(string propertyName)
        {

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        private string type;

        public string Type
        {
            get { return type; }
            set
            {
                type = value;
                NotifyPropertyChange("Type");
            }
        }

        /// <summary>
        /// 生成代码
        /// </summary>
        private void GeneraCode()
        {
            if (!string.IsNullOrEmpty(inputText))
            {
                // Line breaks become commas so both separators split alike: input name, a line
                // break, then Age becomes "name,Age" and splits into "name" and "Age". Consecutive
                // separators yield empty entries, which are skipped below.
                string[] propertys = inputText.Replace("\r\n", ",").Split(',');
                // Reads the type of the selected entry; an empty list or an out-of-range index
                // throws here.
                string dataType = DataTypeList[selectedIndex].Type;
                #region otherDatatyp
                string str = "";
                if (propertys.Count() > 0)
                {

                    if (isGeneraNotice)
                        foreach (string item in propertys)
                        {
                            // Empty or whitespace-only pieces, such as those from a trailing comma
                            // or a blank line, produce no output.
                            if (string.IsNullOrWhiteSpace(item))
                                continue;
                            str += GeneralOneProertyWithNotify(dataType, item);
                        }
                    else
                        foreach (string item in propertys)
                        {
                            if (string.IsNullOrWhiteSpace(item))
                                continue;
                            str += GeneralOneProerty(dataType, item);
                        }
                    // The concatenated blocks for all names replace any earlier output.
                    OutputText = str;
                }
                else
                {
                    OutputText = GeneralOneProerty(dataType, inputText.Trim());
                }                           
                #endregion

            }
            else {
                 // Empty input writes this prompt into the output box instead of code.
                 OutputText = "请输入变量名!";
            }


        }

        /// <summary>
        /// Builds one field-plus-property block with CRLF line breaks and tab indentation; the
        /// first character of the trimmed name is lowercased for the field and uppercased for the
        /// property. With dataType string and item " age", it emits private string age; then public
        /// string Age, whose getter returns age and whose setter assigns age and calls
        /// this.NotifyPropertyChange("Age").
        /// </summary>
        private string GeneralOneProertyWithNotify(string dataType,string item) {
            StringBuilder strBuilder = new StringBuilder();
            // The caller has already skipped blank items, so the trimmed name has at least one
            // character and Substring(0, 1) is valid.
            strBuilder.Append("private " + dataType + " " + item.Trim().Substring(0, 1).ToLower() + item.Trim().Substring(1) + ";");
            strBuilder.Append("\r\n");
            strBuilder.Append("public " + dataType + " " + item.Trim().Substring(0, 1).ToUpper() + item.Trim().Substring(1));
            strBuilder.Append("\r\n");
            strBuilder.Append("{");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");

            strBuilder.Append("get");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");
            strBuilder.Append("{");
            strBuilder.Append("\t");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");
            strBuilder.Append("\t");
            strBuilder.Append("return " + item.Trim().Substring(0, 1).ToLower() + item.Trim().Substring(1) + " ;");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");
            strBuilder.Append("}");
            strBuilder.Append("\r\n");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");
            strBuilder.Append("set");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");
            strBuilder.Append("{ ");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t\t");
            strBuilder.Append(item.Trim().Substring(0, 1).ToLower() + item.Trim().Substring(1) + " = value;");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t\t");
            // The quote characters are passed as format arguments, so the emitted call receives
            // the property name as a string literal.
            strBuilder.Append(string.Format("this.NotifyPropertyChange({0}{1}{2});", "\"", item.Trim().Substring(0, 1).ToUpper() + item.Trim().Substring(1), "\""));
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");

            strBuilder.Append("}");
            strBuilder.Append("\r\n");
            strBuilder.Append("}");
            strBuilder.Append("\r\n");
            strBuilder.Append("\r\n");
            return strBuilder.ToString();
        }
        /// <summary>
        /// Same layout as GeneralOneProertyWithNotify, but the setter only assigns the field and
        /// raises no notification.
        /// </summary>
        private string GeneralOneProerty(string dataType, string item)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("private " + dataType + " " + item.Trim().Substring(0, 1).ToLower() + item.Trim().Substring(1) + ";");
            strBuilder.Append("\r\n");
            strBuilder.Append("public " + dataType + " " + item.Trim().Substring(0, 1).ToUpper() + item.Trim().Substring(1));
            strBuilder.Append("\r\n");
            strBuilder.Append("{");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");

            strBuilder.Append("get");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");
            strBuilder.Append("{");
            strBuilder.Append("\t");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");
            strBuilder.Append("\t");
            strBuilder.Append("return " + item.Trim().Substring(0, 1).ToLower() + item.Trim().Substring(1) + " ;");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");
            strBuilder.Append("}");
            strBuilder.Append("\r\n");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");
            strBuilder.Append("set");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");
            strBuilder.Append("{ ");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t\t");
            strBuilder.Append(item.Trim().Substring(0, 1).ToLower() + item.Trim().Substring(1) + " = value;");
            strBuilder.Append("\r\n");
            strBuilder.Append("\t");

            strBuilder.Append("}");
            strBuilder.Append("\r\n");
            strBuilder.Append("}");
            strBuilder.Append("\r\n");
            strBuilder.Append("\r\n");
            return strBuilder.ToString();
        }

        #region 获取类型的被管理的数据集合

        /// <summary>
        /// Replaces DataTypeList with the parsed XML list and points the selection at the first
        /// entry; the field is set directly, so no SelectedIndex notification is raised.
        /// </summary>
        public void GetTypeList() {
            DataTypeList = new TypeModel().GetTreeList();
            if (DataTypeList.Count >= 1)
                this.selectedIndex = 0;
        }
        #endregion
    }
}
