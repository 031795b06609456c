/*
 * Defines an exception that carries an Error code, a message resolved in its constructor and a
 * settable What string. For the five codes listed in the switch, the constructor calls
 * ErrorDescription.GetDescription. That method reads the ErrorDescription attribute on the enum
 * member and treats its Text as "Lang." plus a field name. It then returns that public field's
 * string value from Lang.GetInstance(). If there is no attribute or no matching field, the enum
 * member's name is returned instead.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace GalveRix
{
    public class PX_Exception:Exception
    {
        private Error error;
        private String message;
        private String what = string.Empty;
        
        public PX_Exception(Error error)
        {
            this.error = error;

            switch (error)
            {
                case Error.NotConnected:
                    message = ErrorDescription.GetDescription(error);
                    break;
                case Error.FileNotFound:
                    message = ErrorDescription.GetDescription(error);
                    break;
                case Error.WinException:
                    message = ErrorDescription.GetDescription(error);
                    break;
                case Error.Internal:
                    message = ErrorDescription.GetDescription(error);
                    break;
                case Error.IpcError:
                    message = ErrorDescription.GetDescription(error);
                    break;
                // Any other code takes the base Exception message, and GetDescription is not
                // consulted.
                default:
                    message = base.Message;
                    break;
            }
        }
        
        public Error Error
        {
            get
            {
                return error;
            }           
        }

        public override String Message 
        {
            get
            {
                return message;
            }
        }

        public String What
        {
            get
            {
                return what;
            }
            set
            {
                what = value;
            }
        }
    }
    
	public class ErrorDescription : Attribute
	{
        public String Text;
        
        public ErrorDescription(String text)
		{
            this.Text = text;
		}

		public static string GetDescription(Enum en)
		{
            // The public fields of the instance's runtime type are listed up front, and each one
            // is a candidate to match the attribute text.
            FieldInfo[] props = Lang.GetInstance().GetType().GetFields();
            
            Type type = en.GetType();
        
            MemberInfo[] memInfo = type.GetMember(en.ToString());

			if ((memInfo != null) && (memInfo.Length > 0))
			{
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(ErrorDescription), false);
                
                if ((attrs != null) && (attrs.Length > 0))
                {
                    String find = String.Empty;
                    
                    find = ((ErrorDescription)attrs[0]).Text;

                    foreach (FieldInfo info in props)
                    {
                        // A field named X matches only attribute text that is exactly "Lang.X",
                        // and the comparison is case-sensitive.
                        string full_name = "Lang." + info.Name;

                        if (full_name == find)
                        {
                            // The cast assumes the matched field holds a string; any other field
                            // type throws InvalidCastException.
                            String value = (String)info.GetValue(Lang.GetInstance());
                            return value;
                        } 
                    }            
                }                
			}

			// This is reached when the member has no ErrorDescription attribute or no field
			// matches, so a caller gets, for example, "FileNotFound".
			return en.ToString();
		}
    }
}
