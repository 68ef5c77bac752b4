using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace BraneTia.WinForms.UI.LuckService
{
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "2.0.50727.5485")]
    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class LuckSoapHander : SoapHeader
    {
        private string userNameField;
        private string userPwdField;
        private System.Xml.XmlAttribute[] anyAttrField;

        public string UserName
        {
            get { return userNameField; }
            set { userNameField = value; }
        }

        public string UserPwd
        {
            get { return userPwdField; }
            set { userPwdField = value; }
        }

        [System.Xml.Serialization.XmlAnyAttribute]
        public System.Xml.XmlAttribute[] AnyAttr
        {
            get { return anyAttrField; }
            set { anyAttrField = value; }
        }
    }
}

namespace BraneTia.WinForms.UI
{
    public enum EPrintType {
        RechargeMoney = 100,          //充值Money=
        RechargeCount = 101,          //充值Count=
        QuickConsume = 102,           //快餐消费
        GoodsConsume = 103,           //商品消费
        GoodsConsumeAgain = 104,      //商品消费再打印        
        QuickConsumeAgain = 105,      //快餐消费再打印
        ReturnGoods = 106,            //退货退单
        GiftExchange = 107,           //礼品兑换单

        StockIn = 108,                //进仓单
        StockReturnGoods = 109,       //退仓单
        StockAppropriation = 110,     //调仓单
        StockInventory = 111,         //盘仓单

        RechargeMoneyAgain = 200,     //充值Money再打印
        RechargeCountAgain = 201,     //充值Count再打印
        PointChange = 300                 
    }
}

namespace BraneTia.WinForms.UI.LuckService
{
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Advert_GetAdMsgCompletedEventHandler(object sender, Advert_GetAdMsgCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void AutoUpdate_GetLastVersion2CompletedEventHandler(object sender, AutoUpdate_GetLastVersion2CompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void AutoUpdate_GetLastVersion3CompletedEventHandler(object sender, AutoUpdate_GetLastVersion3CompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void AutoUpdate_GetLastVersionCompletedEventHandler(object sender, AutoUpdate_GetLastVersionCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void AutoUpdate_GetUpdateFilesByVersion2CompletedEventHandler(object sender, AutoUpdate_GetUpdateFilesByVersion2CompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void AutoUpdate_GetUpdateFilesByVersion3CompletedEventHandler(object sender, AutoUpdate_GetUpdateFilesByVersion3CompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void AutoUpdate_GetUpdateFilesByVersionCompletedEventHandler(object sender, AutoUpdate_GetUpdateFilesByVersionCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void BD_GetBDConfigCompletedEventHandler(object sender, BD_GetBDConfigCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void BD_GetKeyListCompletedEventHandler(object sender, BD_GetKeyListCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void BD_SetKeyResultCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Smm_GetBalanceCompletedEventHandler(object sender, Smm_GetBalanceCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Smm_Send_BSCompletedEventHandler(object sender, Smm_Send_BSCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Sms_CheckSerialCompletedEventHandler(object sender, Sms_CheckSerialCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Sms_CheckSerial_BSCompletedEventHandler(object sender, Sms_CheckSerial_BSCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Sms_GetBalanceCompletedEventHandler(object sender, Sms_GetBalanceCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Sms_GetInfoCompletedEventHandler(object sender, Sms_GetInfoCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Sms_GetMainBalanceCompletedEventHandler(object sender, Sms_GetMainBalanceCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Sms_SendCompletedEventHandler(object sender, Sms_SendCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Soft_ActiveRegCodeCompletedEventHandler(object sender, Soft_ActiveRegCodeCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Soft_CheckRegCodeCompletedEventHandler(object sender, Soft_CheckRegCodeCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Soft_CheckTryStateCompletedEventHandler(object sender, Soft_CheckTryStateCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Soft_SetStatsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Soft_StateManageCompletedEventHandler(object sender, Soft_StateManageCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void Soft_UpdateStatsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "2.0.50727.5483")]
    public delegate void wjian_JcheCompletedEventHandler(object sender, wjian_JcheCompletedEventArgs e);
}
