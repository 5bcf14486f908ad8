/*
 * Holds a user name, an IP string and a heartbeat timestamp as a mutable record; each property
 * reads or writes its backing field directly, with no validation or conversion.
 */
namespace SigninService

{

    using System;





    public class LoginUser

    {

        private string userName;




        private string ip;




        /// <summary>
        /// Stays at DateTime.MinValue until assigned, because the constructor sets nothing.
        /// </summary>
        private DateTime heartbeatTime;

        public string UserName

        {




            get



            {

                return this.userName;

            }




            set



            {

                this.userName = value;

            }

        }

        public string IP

        {




            get



            {

                return this.ip;

            }




            set



            {

                this.ip = value;

            }

        }

        public DateTime HeartbeatTime

        {




            get



            {

                return this.heartbeatTime;

            }




            set



            {

                this.heartbeatTime = value;

            }

        }


        /// <summary>
        /// Leaves both strings null until their setters run.
        /// </summary>
        public LoginUser()
        {
        }
    }

}
