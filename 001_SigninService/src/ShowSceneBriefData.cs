/*
 * Holds a scene's integer ID and name; DataContractSerializer serializes only the properties
 * marked DataMember.
 */
using System.Runtime.Serialization;

namespace SigninService
{
    [DataContract]
    public class ShowSceneBriefData

    {
        [DataMember]
        public int SceneID { get; set; }

        [DataMember]
        public string SceneName { get; set; }
    }
}
