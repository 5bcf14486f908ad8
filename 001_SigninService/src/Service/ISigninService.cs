using System.Collections.Generic;
using System.ServiceModel;

namespace SigninService
{
    [ServiceContract(Namespace = "http://www.priterex.com/SuperSignin", CallbackContract = typeof(ISigninServiceCallback))]
    public interface ISigninService
    {
        [OperationContract]
        bool CreateProjectFile(string value);
        [OperationContract]
        bool OpenProjectFile(string value);
        [OperationContract]
        bool CloseProjectFile();
        [OperationContract]
        ProjectData GetProject();
        [OperationContract]
        bool SaveProject(ProjectData pd);
        [OperationContract]
        string GetProjectVersion();
        [OperationContract]
        bool SaveProjectVersion(string version);
        [OperationContract]
        List<UserData> GetUsers();
        [OperationContract]
        bool SaveUsers(List<UserData> userList);
        [OperationContract]
        string GetUserMemo(string userName);
        [OperationContract]
        List<FieldData> GetFields();
        [OperationContract]
        bool SaveFields(List<FieldData> fieldList);
        [OperationContract]
        List<ServerGuestData> ServerGetGuests();
        [OperationContract]
        List<ServerGuestData> ServerGetGuest(string barcode);
        [OperationContract]
        bool SaveGuests(List<ServerGuestData> guestList);
        [OperationContract]
        List<ServerPresenceData> GetPresences();
        [OperationContract]
        ServerPresenceData GetPresence(int presenceID);
        [OperationContract]
        bool GuestPresenceExist(int guestID);
        [OperationContract]
        bool DeletePresence(int presenceID);
        [OperationContract]
        bool DeleteAllPresence();
        [OperationContract]
        List<ShowSceneBriefData> GetShowScenes();
        [OperationContract]
        ShowSceneData GetShowScene(int sceneID);
        [OperationContract]
        bool DeleteShowScene(int sceneID);
        [OperationContract]
        int SaveShowScene(ShowSceneData ssd);
        [OperationContract]
        bool SendServiceStopNotification();
        [OperationContract]
        string Login(string userName, string password);
        [OperationContract]
        bool Logout(string userName);
        [OperationContract]
        string CheckClientVersion(string version);
        [OperationContract]
        bool IsServerLicensed();
        [OperationContract]
        int AddPresence(ClientPresenceData pData);
        [OperationContract]
        List<ClientGuestData> ClientGetGuest(string barcode);
        [OperationContract]
        bool Heartbeat(string userName);
        [OperationContract]
        bool SubscribeToServiceStopEvent();
        [OperationContract]
        bool UnsubscribeFromServiceStopEvent();
    }

    public interface ISigninServiceCallback
    {
        [OperationContract]
        void OnServiceStop();
    }
}
