/*
 * Window for viewing, adding, editing and deleting user records kept in a static binding list,
 * which is sent in full to the WCF service when OK is clicked. On load, the list is fetched from
 * the service through the dispatcher while the grid's loading panel is shown, and then bound to
 * the grid. Selecting a row copies its fields into the edit boxes. The add and apply buttons check
 * those boxes and reject duplicate names before changing the list. Edits stay in memory until OK,
 * and the next load replaces the list, so Cancel discards them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using SigninService;
using DevExpress.Xpf.Grid;

namespace Server {
    /// <summary>
    /// 사용자를 관리하는 창입니다.
    /// </summary>
    public partial class frmUsers : Window {
        /// <summary>
        /// Static, so it is shared by every instance of the window. DoLoadAllUsers replaces it with
        /// a new list rather than filling it.
        /// </summary>
        static BindingList<UserData> users = new BindingList<UserData>(); // 데이터 그리드와 바인딩되는 사용자 정보 배열

        /// <summary>
        /// frmUsers 생성자입니다.
        /// </summary>
        public frmUsers() {
            InitializeComponent();
        }

        /// <summary>
        /// 사용자 정보를 데이터베이스에 저장한 후 창을 닫습니다.
        /// </summary>
        private void cmdOK_Click(object sender, RoutedEventArgs e) {
            // Copies the bound list into a plain List before passing it to the service.
            List<UserData> list = users.ToList();
            App.WCFService.SaveUsers(list);

            Close();
        }

        /// <summary>
        /// 창을 닫습니다.
        /// </summary>
        private void cmdCancel_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        /// <summary>
        /// 데이터베이스로부터 모든 사용자 정보를 읽어와 데이터 그리드에 바인딩합니다.
        /// </summary>
        delegate void DelegateLoadAllUsers();
        void DoLoadAllUsers() {
            // Assigns a new list object, so any grid bound before this call still points at the
            // old one.
            users = new BindingList<UserData>(App.WCFService.GetUsers());
            gridData.ShowLoadingPanel = false;
        }
        void LoadAllUsers() {
            DelegateLoadAllUsers d = new DelegateLoadAllUsers(DoLoadAllUsers);
            // Turned on before the dispatched load and turned off inside DoLoadAllUsers once the
            // data has arrived.
            gridData.ShowLoadingPanel = true;
            // DispatcherPriority.Background : 로드 패널이 표시되러면 WPF 이벤트를 잠시 백그라운드로 돌려야 한다.
            this.Dispatcher.Invoke(DispatcherPriority.Background, d);
        }
       
        /// <summary>
        /// 창이 열릴 때 사용자 정보를 읽어와 데이터 그리드에 바인딩합니다.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // Dispatcher.Invoke returns only after DoLoadAllUsers has run, so the field already
            // holds the fetched list here.
            LoadAllUsers();

            // Must come after LoadAllUsers, because the load replaces the list object that this
            // line binds.
            gridData.ItemsSource = users;
        }

        /// <summary>
        /// 창이 언로드될 때 데이터 그리드의 바인딩을 해제합니다.
        /// </summary>
        private void Window_Unloaded(object sender, RoutedEventArgs e) {
            // Releases the grid's reference to the shared static list.
            gridData.ItemsSource = null;
        }

        /// <summary>
        /// 포커스된 사용자의 정보를 편집 영역에 표시합니다.
        /// </summary>
        private void gridData_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e) {
            // Converts the focused row handle into an index in users, so the lookup still matches
            // when the grid is sorted. A negative or out-of-range index leaves the edit boxes
            // unchanged.
            int i = gridData.GetRowListIndex(tvData.FocusedRowHandle);

            if (i >= 0 && i < users.Count) {
                txtUserName.Text = users[i].UserName;
                txtPassword.Text = users[i].Password;
                txtMemo.Text = users[i].Memo;
            }
        }

        /// <summary>
        /// 편집 영역에 표시된 사용자 정보를 새로운 항목으로 추가합니다.
        /// </summary>
        private void cmdAddUser_Click(object sender, RoutedEventArgs e) {
            // 입력 확인 --------------------------------------------------------------
            if (txtUserName.Text.Length == 0) {
                MessageBox.Show("User Name field is missing.", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                txtUserName.Focus();
                return;
            }
            if (txtPassword.Text.Length == 0) {
                MessageBox.Show("Password field is missing.", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                txtPassword.Focus();
                return;
            }

            // 기존 사용자 이름과 중복되는지 확인 --------------------------------------
            for (int i = 0; i < users.Count; i++) {
                // String equality here is ordinal and case-sensitive, so "Admin" and "admin" count
                // as different names.
                if (users[i].UserName == txtUserName.Text) {
                    MessageBox.Show("User Name '" + txtUserName.Text + "' already exists.", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            // 추가 -------------------------------------------------------------------
            users.Add(new UserData { UserID = users.Count == 0 ? 1 : users.Max(u => u.UserID) + 1, UserName = txtUserName.Text, Password = txtPassword.Text, Memo = txtMemo.Text });
            gridData.RefreshData();
            // Focuses the row handle equal to the new last list index.
            tvData.FocusedRowHandle = users.Count - 1;
        }

        /// <summary>
        /// 포커스된 사용자를 삭제합니다.
        /// </summary>
        private void cmdDeleteUser_Click(object sender, RoutedEventArgs e) {
            // A negative handle means no row is focused.
            if (tvData.FocusedRowHandle < 0) {
                MessageBox.Show("Select a user to delete from grid.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (MessageBox.Show("Are you sure to delete the seleted item?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                // The focused row handle is mapped to a list index before removing, because the
                // two can differ when the grid is sorted.
                users.RemoveAt(gridData.GetRowListIndex(tvData.FocusedRowHandle));
                gridData.RefreshData();
            }
        }

        /// <summary>
        /// 편집 영역에 표시된 사용자 정보로 포커스된 항목을 수정합니다.
        /// </summary>
        private void cmdApplyUser_Click(object sender, RoutedEventArgs e) {
            // 입력 확인 -----------------------------------------------------
            if (txtUserName.Text.Length == 0) {
                MessageBox.Show("User Name field is missing.", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                txtUserName.Focus();
                return;
            }
            if (txtPassword.Text.Length == 0) {
                MessageBox.Show("Password field is missing.", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                txtPassword.Focus();
                return;
            }

            // 사용자 명 중복 확인 -------------------------------------------
            int handle = gridData.GetRowListIndex(tvData.FocusedRowHandle);
            // Rejects the edit when no valid row is focused, before the duplicate check uses the
            // index.
            if (handle < 0 || handle >= users.Count) {
                MessageBox.Show("Select a user to modify from grid.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            for (int i = 0; i < users.Count; i++) {
                // Skips the row being edited, so keeping its current name does not count as a
                // duplicate.
                if (users[i].UserName == txtUserName.Text && i != handle) {
                    MessageBox.Show("User Name '" + txtUserName.Text + "' already exists.", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            // 수정 ----------------------------------------------------------
            users[handle].UserName = txtUserName.Text;
            users[handle].Password = txtPassword.Text;
            users[handle].Memo = txtMemo.Text;
            // Redraws the grid so it shows the changed field values.
            gridData.RefreshData();
        }
    }
}
