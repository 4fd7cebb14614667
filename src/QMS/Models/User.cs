/*
 * Holds one account row of the Users set: name, login name, pin, contact details, status, role and
 * gender. Each is a plain property over a private field. TeacherController uses Role to pick out
 * teachers and Id to match the session's TchrId.
 */
namespace QMS.Models
{
    public class User
    {
        private int Id_Value;
        private string Name_Value;
        private string UserName_Value;
        /// <summary>
        /// Pin is a string, so leading zeros and non-digit characters are kept exactly as given.
        /// </summary>
        private string Pin_Value;
        private string Email_Value;
        private string Phone_Value;
        private string Address_Value;
        private string Status_Value;
        /// <summary>
        /// EvaluateTeacher matches Role with string Equals, which is case-sensitive, so "Teacher"
        /// would not match "teacher".
        /// </summary>
        private string Role_Value;
        private string gender_Value;

        /// <summary>
        /// Id is compared with the converted TchrId session value to remove the current teacher
        /// from the list to rate.
        /// </summary>
        public int Id {
            get
            {
                return Id_Value;
            }
            set
            {
                Id_Value = value;
            }
        }

        public string Name {
            get
            {
                return Name_Value;
            }

            set
            {
                Name_Value = value;
            }
        }

        public string UserName {
            get
            {
                return UserName_Value;
            }

            set
            {
                UserName_Value = value;
            }
        }

        public string Pin {
            get
            {
                return Pin_Value;
            }

            set
            {
                Pin_Value = value;
            }
        }

        public string Email {
            get
            {
                return Email_Value;
            }

            set
            {
                Email_Value = value;
            }
        }

        public string Phone {
            get
            {
                return Phone_Value;
            }

            set
            {
                Phone_Value = value;
            }
        }

        public string Address {
            get
            {
                return Address_Value;
            }

            set
            {
                Address_Value = value;
            }
        }

        /// <summary>
        /// Status is free text, and no code here checks it when listing teachers.
        /// </summary>
        public string Status {
            get
            {
                return Status_Value;
            }

            set
            {
                Status_Value = value;
            }
        }

        public string Role {
            get
            {
                return Role_Value;
            }

            set
            {
                Role_Value = value;
            }
        }

        public string gender {
            get
            {
                return gender_Value;
            }

            set
            {
                gender_Value = value;
            }
        }
    }
}
