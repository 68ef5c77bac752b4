using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace BraneTia.WinForms.UI.LuckService
{
    /// <summary>
    /// 自动更新 Web 服务的 SOAP 客户端，地址为配置文件中的 LuckService_Url
    /// </summary>
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public class Service : SoapHttpClientProtocol
    {
        /// <summary>
        /// The SoapHeader attributes below name this field by string, so renaming it means changing
        /// them too. Its value goes out as the SOAP header of each call.
        /// </summary>
        public LuckSoapHander LuckSoapHanderValue;

        public Service()
        {
            // ConfigurationManager.AppSettings returns null for a missing key, which leaves Url
            // unset until a caller assigns it.
            this.Url = ConfigurationManager.AppSettings["LuckService_Url"];
        }

        [SoapHeader("LuckSoapHanderValue")]
        [SoapDocumentMethod("http://tempuri.org/AutoUpdate_GetLastVersion3", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] AutoUpdate_GetLastVersion3(string softName)
        {
            // The first argument must equal this method's name, because Invoke uses it to find the
            // SoapDocumentMethod attribute. results[0] holds the return value.
            object[] results = this.Invoke("AutoUpdate_GetLastVersion3", new object[] { softName });
            return (string[])results[0];
        }

        [SoapHeader("LuckSoapHanderValue")]
        [SoapDocumentMethod("http://tempuri.org/AutoUpdate_GetUpdateFilesByVersion3", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AutoUpdate_GetUpdateFilesByVersion3(string softName, string version)
        {
            // Arguments follow the parameter order: softName, then version.
            object[] results = this.Invoke("AutoUpdate_GetUpdateFilesByVersion3", new object[] { softName, version });
            return (string)results[0];
        }
    }

    // 旧版服务方法的异步事件参数（Service.cs 中的委托引用）
    public class Advert_GetAdMsgCompletedEventArgs : EventArgs { }

    /// <summary>
    /// Because this class is declared in this namespace, the name AsyncCompletedEventArgs here
    /// means this empty class, not the System.ComponentModel type imported above.
    /// </summary>
    public class AsyncCompletedEventArgs : EventArgs { }

    public class AutoUpdate_GetLastVersion2CompletedEventArgs : EventArgs { }

    public class AutoUpdate_GetLastVersion3CompletedEventArgs : EventArgs { }

    public class AutoUpdate_GetLastVersionCompletedEventArgs : EventArgs { }

    public class AutoUpdate_GetUpdateFilesByVersion2CompletedEventArgs : EventArgs { }

    public class AutoUpdate_GetUpdateFilesByVersion3CompletedEventArgs : EventArgs { }

    public class AutoUpdate_GetUpdateFilesByVersionCompletedEventArgs : EventArgs { }

    public class BD_GetBDConfigCompletedEventArgs : EventArgs { }

    public class BD_GetKeyListCompletedEventArgs : EventArgs { }

    public class Smm_GetBalanceCompletedEventArgs : EventArgs { }

    public class Smm_Send_BSCompletedEventArgs : EventArgs { }

    public class Sms_CheckSerialCompletedEventArgs : EventArgs { }

    public class Sms_CheckSerial_BSCompletedEventArgs : EventArgs { }

    public class Sms_GetBalanceCompletedEventArgs : EventArgs { }

    public class Sms_GetInfoCompletedEventArgs : EventArgs { }

    public class Sms_GetMainBalanceCompletedEventArgs : EventArgs { }

    public class Sms_SendCompletedEventArgs : EventArgs { }

    public class Soft_ActiveRegCodeCompletedEventArgs : EventArgs { }

    public class Soft_CheckRegCodeCompletedEventArgs : EventArgs { }

    public class Soft_CheckTryStateCompletedEventArgs : EventArgs { }

    public class Soft_StateManageCompletedEventArgs : EventArgs { }

    public class wjian_JcheCompletedEventArgs : EventArgs { }
}
