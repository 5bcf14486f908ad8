/*
 * Defines the client side of a duplex WCF contract. One interface lists the request-reply
 * operations the client sends to the sign-in service, and the other is a callback interface the
 * service invokes on the client. Each operation is matched on the wire by its Action and
 * ReplyAction URIs under one shared namespace, so those strings, not the method names, must agree
 * with the service. Because the contract names a callback type, a channel for it must be built
 * with an instance context that supplies an ISigninServiceCallback implementation.
 */
namespace Client.SigninService {
    using System;
    using System.ServiceModel;
    
    
    /// <summary>
    /// The tool-generated marker and the contract attribute below set three things: the namespace
    /// used in every Action, the ConfigurationName that a client endpoint must give as its
    /// contract, and the CallbackContract. No operation sets IsOneWay, so each call blocks until
    /// the reply arrives or the channel faults or times out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.priterex.com/SuperSignin", ConfigurationName="SigninService.ISigninService", CallbackContract=typeof(Client.SigninService.ISigninServiceCallback))]
    public interface ISigninService {
        
        /// <summary>
        /// The bool results here and in the other Save and Delete calls are just values returned by
        /// the service. A false reply raises no exception on the client, so callers have to check
        /// it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/CreateProjectFile", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/CreateProjectFileResponse")]
        bool CreateProjectFile(string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/OpenProjectFile", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/OpenProjectFileResponse")]
        bool OpenProjectFile(string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/CloseProjectFile", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/CloseProjectFileResponse")]
        bool CloseProjectFile();
        
        /// <summary>
        /// Returned complex types such as ProjectData are deserialized into new client-side objects
        /// on each call. Changing a returned object has no effect on the service until it is sent
        /// back, for example through SaveProject.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/GetProject", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/GetProjectResponse")]
        Client.SigninService.ProjectData GetProject();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/SaveProject", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/SaveProjectResponse")]
        bool SaveProject(Client.SigninService.ProjectData pd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/GetProjectVersion", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/GetProjectVersionResponse")]
        string GetProjectVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/SaveProjectVersion", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/SaveProjectVersionResponse")]
        bool SaveProjectVersion(string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/GetUsers", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/GetUsersResponse")]
        Client.SigninService.UserData[] GetUsers();
        
        /// <summary>
        /// Arrays travel whole in one message, so the size of a list passed here is bounded by the
        /// maximum message size of the configured binding.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/SaveUsers", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/SaveUsersResponse")]
        bool SaveUsers(Client.SigninService.UserData[] userList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/GetUserMemo", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/GetUserMemoResponse")]
        string GetUserMemo(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/GetFields", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/GetFieldsResponse")]
        Client.SigninService.FieldData[] GetFields();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/SaveFields", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/SaveFieldsResponse")]
        bool SaveFields(Client.SigninService.FieldData[] fieldList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/ServerGetGuests", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/ServerGetGuestsResponse")]
        Client.SigninService.ServerGuestData[] ServerGetGuests();
        
        /// <summary>
        /// Although it takes a single barcode, this call returns an array. Callers must handle a
        /// null or empty result as well as several matches.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/ServerGetGuest", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/ServerGetGuestResponse")]
        Client.SigninService.ServerGuestData[] ServerGetGuest(string barcode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/SaveGuests", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/SaveGuestsResponse")]
        bool SaveGuests(Client.SigninService.ServerGuestData[] guestList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/GetPresences", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/GetPresencesResponse")]
        Client.SigninService.ServerPresenceData[] GetPresences();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/GetPresence", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/GetPresenceResponse")]
        Client.SigninService.ServerPresenceData GetPresence(int presenceID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/GuestPresenceExist", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/GuestPresenceExistResponse")]
        bool GuestPresenceExist(int guestID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/DeletePresence", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/DeletePresenceResponse")]
        bool DeletePresence(int presenceID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/DeleteAllPresence", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/DeleteAllPresenceResponse")]
        bool DeleteAllPresence();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/GetShowScenes", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/GetShowScenesResponse")]
        Client.SigninService.ShowSceneBriefData[] GetShowScenes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/GetShowScene", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/GetShowSceneResponse")]
        Client.SigninService.ShowSceneData GetShowScene(int sceneID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/DeleteShowScene", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/DeleteShowSceneResponse")]
        bool DeleteShowScene(int sceneID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/SaveShowScene", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/SaveShowSceneResponse")]
        int SaveShowScene(Client.SigninService.ShowSceneData ssd);
        
        /// <summary>
        /// The long Action strings here and at the two subscription operations are split with +,
        /// and the pieces are joined at compile time. Any edit must keep the joined URI identical,
        /// character for character, to the service's URI, or the service rejects the message as an
        /// unknown action.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/SendServiceStopNotification", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/SendServiceStopNotificationRes" +
            "ponse")]
        bool SendServiceStopNotification();
        
        /// <summary>
        /// The user name and password travel as ordinary message parameters. Whether they are
        /// protected in transit depends on the binding configured for this contract, not on this
        /// interface.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/Login", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/LoginResponse")]
        string Login(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/Logout", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/LogoutResponse")]
        bool Logout(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/CheckClientVersion", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/CheckClientVersionResponse")]
        string CheckClientVersion(string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/IsServerLicensed", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/IsServerLicensedResponse")]
        bool IsServerLicensed();
        
        /// <summary>
        /// AddPresence sends ClientPresenceData, while GetPresence and GetPresences return
        /// ServerPresenceData. Likewise ClientGetGuest returns ClientGuestData and ServerGetGuest
        /// returns ServerGuestData. These are separate types and cannot be passed in place of one
        /// another.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/AddPresence", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/AddPresenceResponse")]
        int AddPresence(Client.SigninService.ClientPresenceData pData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/ClientGetGuest", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/ClientGetGuestResponse")]
        Client.SigninService.ClientGuestData[] ClientGetGuest(string barcode);
        
        /// <summary>
        /// Heartbeat is an ordinary request-reply call. If the channel has faulted, the failure
        /// shows up here as an exception, and a faulted proxy cannot be reused and must be
        /// recreated.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/Heartbeat", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/HeartbeatResponse")]
        bool Heartbeat(string userName);
        
        /// <summary>
        /// The subscribe and unsubscribe operations take no arguments. On a duplex channel the
        /// service can obtain the caller's callback channel from the operation context of the call,
        /// which lets a subscription be tied to this client without an explicit ID.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/SubscribeToServiceStopEvent", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/SubscribeToServiceStopEventRespo" +
            "nse")]
        bool SubscribeToServiceStopEvent();

        /// <summary>
        /// The Action here ends with a concatenated empty string. That piece changes nothing, but
        /// it must stay consistent with the ReplyAction, which appends "Response" to the same base
        /// URI.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/UnsubscribeFromServiceStopEvent" +
            "", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/UnsubscribeFromServiceStopEvent" +
            "Response")]
        bool UnsubscribeFromServiceStopEvent();
    }
    
    /// <summary>
    /// The callback interface has no ServiceContract attribute of its own. It becomes a contract
    /// only through the CallbackContract setting on ISigninService, and its action URIs use the
    /// ISigninService path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISigninServiceCallback {
        
        /// <summary>
        /// OnServiceStop declares a ReplyAction and is not one-way, so the service waits for the
        /// client handler to return. A handler that blocks for a long time holds up that exchange.
        /// The same happens with a handler that calls back into the service while the client's
        /// callback concurrency settings do not allow reentry.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://www.priterex.com/SuperSignin/ISigninService/OnServiceStop", ReplyAction="http://www.priterex.com/SuperSignin/ISigninService/OnServiceStopResponse")]
        void OnServiceStop();
    }
}
