namespace TalvaNix {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateUserAllDB", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateUserAllDBRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string acCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string cDBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public int hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public int nUserIns;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string cUserIDold;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string acPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string ConvertPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public string cName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
        public string cSurname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=17)]
        public string email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=18)]
        public string acPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=19)]
        public string UID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=20)]
        public string iMode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=21)]
        public int anUserID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=22)]
        public int dbID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=23)]
        public string seltatixUser;
        
        public CreateUserAllDBRequest() {
        }
        
        public CreateUserAllDBRequest(
                    string cSerialNo, 
                    string UserSiteUsername, 
                    string UserSitePassword, 
                    string UserCompanyName, 
                    string pantheon_uid, 
                    string WSUsername, 
                    string WSPassword, 
                    string acCompanyName, 
                    string cDBName, 
                    int hostServerID, 
                    string acUserId, 
                    int nUserIns, 
                    string cUserIDold, 
                    string acPassword, 
                    string ConvertPassword, 
                    string cName, 
                    string cSurname, 
                    string email, 
                    string acPhone, 
                    string UID, 
                    string iMode, 
                    int anUserID, 
                    int dbID, 
                    string seltatixUser) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.acCompanyName = acCompanyName;
            this.cDBName = cDBName;
            this.hostServerID = hostServerID;
            this.acUserId = acUserId;
            this.nUserIns = nUserIns;
            this.cUserIDold = cUserIDold;
            this.acPassword = acPassword;
            this.ConvertPassword = ConvertPassword;
            this.cName = cName;
            this.cSurname = cSurname;
            this.email = email;
            this.acPhone = acPhone;
            this.UID = UID;
            this.iMode = iMode;
            this.anUserID = anUserID;
            this.dbID = dbID;
            this.seltatixUser = seltatixUser;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateUserAllDBResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateUserAllDBResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string CreateUserAllDBResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public CreateUserAllDBResponse() {
        }
        
        public CreateUserAllDBResponse(string CreateUserAllDBResult, string exc) {
            this.CreateUserAllDBResult = CreateUserAllDBResult;
            this.exc = exc;
        }
    }
}
