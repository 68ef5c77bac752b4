/*
 * Shows amounts on the customer display on request. Each call reads the on/off switch and the port
 * from the INI file's config section, builds a CustomerDisplay for that port, and sends the amount
 * with a label chosen by a type number. Every failure, whether from reading the settings, parsing
 * the amount or talking to the device, is swallowed, so callers get no result and no error.
 */
using System;
using BraneTia.WinForms.UI.Common;
namespace BraneTia.WinForms.UI
{
    public class DisplayJsObject
    {
        #region 构造函数
        public DisplayJsObject()
        {

        }
        #endregion

        #region Display之第二个参数type对应的显示方法
        /// <summary>
        /// 客显显示合计
        /// </summary>
        /// <param name="data">第一个参数</param>
        /// <param name="customDisplay">Display中实例化</param>
        private void CustomerDisplayTotal(decimal data,CustomerDisplay customDisplay)
        {
               // Sends the amount under the Total label. The four methods below differ only in the
               // label they send.
               customDisplay.display(data, CustomerDisplay.DisplayType.Total);
        }
        private void CustomerDisplayPrice(decimal data ,CustomerDisplay customDisplay)
        {
            customDisplay.display(data, CustomerDisplay.DisplayType.Price);
        }
        private void CustomerDisplayRecevie(decimal data, CustomerDisplay customDisplay)
        {
            customDisplay.display(data, CustomerDisplay.DisplayType.Recevie);
        }
        private void CustomerDisplayChange(decimal data, CustomerDisplay customDisplay)
        {
            customDisplay.display(data, CustomerDisplay.DisplayType.Change);
        }
        private void CustomerDisplayClearStatus(decimal data, CustomerDisplay customDisplay)
        {
            customDisplay.display(data, CustomerDisplay.DisplayType.ClearStatus);
        }
        #endregion

        #region  Dispaly方法中执行的方法的委托
        /// <summary>
        /// Signature shared by the label methods, so the switch in Display can pick one.
        /// </summary>
        private delegate void DisplayDelegate(decimal data, CustomerDisplay customDisplay);
        #endregion

        #region 显示方法
        /// <summary>
        /// 客显显示金额
        /// </summary>
        /// <param name="data">data 金额字符串</param>
        /// <param name="type">type 显示类型</param>
        public void Display( string data, int type )
        {
            try
            {
                INIFile ini = new INIFile();
                // Settings are read again on each call, so changes to the INI file take effect
                // without a restart.
                string IsStarDisplay = ini.IniReadValue("config", "IsStarDisplay");
                string DisplayPortNumber = ini.IniReadValue("config", "DisplayPortNumber");
                // Only the exact, case-sensitive value "open" turns the display on. Any other
                // value, or a missing port, makes the call do nothing.
                if (IsStarDisplay == "open")
                {
                    if (!string.IsNullOrEmpty(DisplayPortNumber))
                    {

                        try
                        {

                            CustomerDisplay customDisplay = new CustomerDisplay(DisplayPortNumber);
                            // The type numbers do not match the enum positions: 1 is Total
                            // (position 2) and 2 is Price (position 1), while 3 and 4 happen to
                            // line up. Any other number, including 0, sends ClearStatus.
                            switch (type)
                            {
                                case 1:
                                    DisplayDelegate total = new DisplayDelegate(CustomerDisplayTotal);
                                    // Convert.ToDecimal uses the current culture. A null string
                                    // gives 0, and text that is not a number throws and is caught
                                    // below with no display.
                                    total.Invoke(Convert.ToDecimal(data), customDisplay);
                                    break;
                                case 2:
                                    DisplayDelegate priceDisplay = new DisplayDelegate(CustomerDisplayPrice);
                                    priceDisplay.Invoke(Convert.ToDecimal(data), customDisplay);
                                    break;
                                case 3:
                                    DisplayDelegate recevieDisplay = new DisplayDelegate(CustomerDisplayRecevie);
                                    recevieDisplay.Invoke(Convert.ToDecimal(data), customDisplay);
                                    break;
                                case 4:
                                    DisplayDelegate changeDisplay = new DisplayDelegate(CustomerDisplayChange);
                                    changeDisplay.Invoke(Convert.ToDecimal(data), customDisplay);
                                    break;
                                default:
                                    DisplayDelegate defaultDisplay = new DisplayDelegate(CustomerDisplayClearStatus);
                                    defaultDisplay.Invoke(Convert.ToDecimal(data), customDisplay);
                                    break;
                            }

                        }
                        catch (Exception)
                        {
                        }

                    }

                }


            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
