/*
 * Plain SMTP mail settings plus a digest send time and server URL; defaults are port 25, a
 * connection timeout of 30 and auth type 1.
 */
using System;

namespace VaultLib
{
    [Serializable]
    public class VaultServerEmailOptions
    {
        public String SMTPServer;
        public String SMTPAuthUserName;
        public String SMTPAuthPassWord;
        public String SMTPFromAddress;
        public bool SMTPUseSSL = false;
		public VaultDateTime DigestSendTime;
		public string DigestSendTimeString = "";
        public int SMTPPort = 25;
		public int SMTPConnectionTimeout = 30;
		public int SMTPAuthType = 1;
		public String ServerURL = "";
    }
}
