using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;

namespace Server {
    /// <summary>
    /// 장면 그룹명을 변경하는 창입니다.
    /// </summary>
    public partial class frmShowSceneRename : Window {
        /// <summary>
        /// cmdOK_Click reads this field.
        /// </summary>
        public ucShowScene uShowScene; // 호출한 ucShowScene 사용자컨트롤

        /// <summary>
        /// frmShowSceneRename 생성자입니다.
        /// </summary>
        public frmShowSceneRename() {
            InitializeComponent();
        }

        /// <summary>
        /// 장면 그룹명이 비어있지 않도록 검사합니다.
        /// </summary>
        private void txtSceneName_Validate(object sender, ValidationEventArgs e) {
            // Null and empty input fail validation, but whitespace-only text has a nonzero length
            // and passes.
            if (e.Value == null) {
                e.IsValid = false;
                e.ErrorContent = "이벤트가 발생한 코드의 다음 줄부터 허용되는 값 형식이다.";
            }
            else if (e.Value.ToString().Length == 0) {
                e.IsValid = false;
                e.ErrorContent = "이벤트가 발생한 코드의 다음 줄부터 허용되는 값 형식이다.";
            }
        }

        /// <summary>
        /// 창을 닫습니다.
        /// </summary>
        private void cmdCancel_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        /// <summary>
        /// 선택된 장면 그룹명을 변경하고 창을 닫습니다.
        /// </summary>
        private void cmdOK_Click(object sender, RoutedEventArgs e) {            
            // The caller must set uShowScene and have a group selected before OK is pressed,
            // because the typed name goes straight into the selected item's Content.
            uShowScene.navGroupScene.SelectedItem.Content = txtSceneName.Text;                        
                                   
            Close();
        }
    }
}
