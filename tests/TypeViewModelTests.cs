/*
 * Checks that TypeViewModel, driven the way MainWindow.xaml binds it, turns comma- or
 * line-separated names into property blocks. Each test builds a fresh view model. The static
 * constructor first points configuration at the program's own config file. The Generate helper
 * sets the type index, notify flag and input before running the command.
 */
using System;
using System.Linq;
using GeneraProperty.ViewModel;
using Xunit;

namespace GeneraProperty.Tests
{
    /// <summary>
    /// Drives TypeViewModel through the members that MainWindow.xaml binds, reading the program's
    /// own config and type list from the output folder.
    /// </summary>
    public class TypeViewModelTests
    {
        static TypeViewModelTests()
        {
            // Set in the static constructor so it takes effect before any test creates a
            // TypeViewModel.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", "GeneraProperty.dll.config");
        }

        private static string Generate(string inputText, int selectedIndex, bool isGeneraNotice)
        {
            TypeViewModel viewModel = new TypeViewModel();
            // The index picks from DataTypeList in file order, so 0 is string and 1 is int, as the
            // first test asserts.
            viewModel.SelectedIndex = selectedIndex;
            viewModel.IsGeneraNotice = isGeneraNotice;
            viewModel.InputText = inputText;
            // All inputs are set before the command runs, since OutputText is read right after.
            viewModel.LoginCommand.Execute(null);
            return viewModel.OutputText;
        }

        [Fact]
        public void Start_FillsTypesFromXmlInFileOrder_AndSelectsFirst()
        {
            TypeViewModel viewModel = new TypeViewModel();

            Assert.Equal(new[] { "string", "int", "long", "double", "decimal", "bool", "DateTime", "object" },
                viewModel.DataTypeList.Select(t => t.Type));
            Assert.Equal(0, viewModel.SelectedIndex);
        }

        [Fact]
        public void Generate_WritesOneBlockPerName_SkippingEmptyPieces()
        {
            // Holds three names among the empty pieces left by the doubled and trailing commas.
            string output = Generate("userName,,age\r\nisReady,", 1, false);

            Assert.Equal(
                "private int userName;\r\npublic int UserName\r\n{\r\n\tget\r\n\t{\t\r\n\t\treturn userName ;\r\n\t}\r\n\r\n" +
                "\tset\r\n\t{ \r\n\t\tuserName = value;\r\n\t}\r\n}\r\n\r\n",
                output.Substring(0, output.IndexOf("private int age")));
            Assert.Contains("public int Age\r\n", output);
            Assert.Contains("public int IsReady\r\n", output);
            // Splitting on "private " gives one more piece than there are fields, so 4 pieces mean
            // 3 blocks.
            Assert.Equal(3, output.Split("private ").Length - 1);
            Assert.DoesNotContain("NotifyPropertyChange", output);
        }

        [Fact]
        public void GenerateWithNotify_EachSetterRaisesItsPropertyName()
        {
            string output = Generate("userName,age", 0, true);

            Assert.Contains("\t\tuserName = value;\r\n\t\tthis.NotifyPropertyChange(\"UserName\");\r\n\t}", output);
            Assert.Contains("\t\tage = value;\r\n\t\tthis.NotifyPropertyChange(\"Age\");\r\n\t}", output);
        }

        [Fact]
        public void GenerateWithNoNames_ShowsPrompt()
        {
            Assert.Equal("请输入变量名!", Generate("", 0, false));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Generate_CapitalizedOrSpacedName_UsesTrimmedLowerCaseField(bool isGeneraNotice)
        {
            // Expects "UserName" to give a field with a lowered first letter, and " Age" to lose
            // its leading space.
            string output = Generate("UserName, Age", 0, isGeneraNotice);

            Assert.Contains("private string age;\r\npublic string Age\r\n", output);
            Assert.Contains("return userName ;", output);
            Assert.Contains("\t\tage = value;", output);
            Assert.DoesNotContain("return UserName", output);
        }
    }
}
