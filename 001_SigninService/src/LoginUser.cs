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

                string result = default(string);



                string result2 = this.userName;



                result = result2;



                return result;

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

                string result = default(string);



                string result2 = this.ip;



                result = result2;



                return result;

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

                DateTime result = default(DateTime);



                DateTime result2 = this.heartbeatTime;



                result = result2;



                return result;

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
