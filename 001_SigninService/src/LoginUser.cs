namespace SigninService

{

    using System;



    using System.Runtime.CompilerServices;



    public class LoginUser

    {

        private string userName;




        private string ip;




        private DateTime heartbeatTime;

        public string UserName

        {

        [MethodImpl(MethodImplOptions.NoInlining)]



            get



            {

                return this.userName;

            }

            [MethodImpl(MethodImplOptions.NoInlining)]



            set



            {

                this.userName = value;

            }

        }

        public string IP

        {

            [MethodImpl(MethodImplOptions.NoInlining)]



            get



            {

                return this.ip;

            }

            [MethodImpl(MethodImplOptions.NoInlining)]



            set



            {

                this.ip = value;

            }

        }

        public DateTime HeartbeatTime

        {

        [MethodImpl(MethodImplOptions.NoInlining)]



            get



            {

                return this.heartbeatTime;

            }

            [MethodImpl(MethodImplOptions.NoInlining)]



            set



            {

                this.heartbeatTime = value;

            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public LoginUser()
        {
        }
    }

}
