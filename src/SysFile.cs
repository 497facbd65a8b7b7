/*
 * Reads and writes settings kept in one XML configuration file, whose path is the plain
 * concatenation of three Form1 constants, so any separators must already be part of them. Each
 * method loads the whole file, selects one section under the root element (COMPortSetting,
 * WorkSpace or LogFile2KCommand) and walks its child elements by name. Readers fill a fresh
 * settings object and return it even when the file or section cannot be read, leaving untouched
 * fields at their initial values. Writers change only child elements that already exist, then save
 * the whole document back to the same path.
 */
using System;
using System.Text;
using System.Xml;

namespace BenchMarkLogFileAssistant
{
    class SysFile
    {
        public static StringBuilder strbuilder = new StringBuilder();

        /// <summary>
        /// Builds a COM_PARAM from the COMPortSetting section. A missing file, malformed XML or a
        /// missing root element all throw inside the try and are swallowed, which leaves node null,
        /// so the object comes back unfilled. Child elements with other names are skipped, and if a
        /// name appears twice the later value wins.
        /// </summary>
        public static COM_PARAM ReadCOMSetting()
        {
            COM_PARAM COM = new COM_PARAM();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            XmlNode node = null;
            try
            {
                doc.Load(Form1.UPPER_PATH + Form1.SYS_CONFIG_PATH + Form1.CONFIG_FILE);
                // SelectSingleNode with a bare name matches only direct children of the root and
                // returns the first one, so a second COMPortSetting section would be ignored; the
                // other methods select their sections the same way.
                node = doc.DocumentElement.SelectSingleNode("COMPortSetting");
            }
            catch (Exception)
            {

            }
            if (node != null)
            {
                foreach (XmlNode childnode in node)
                {
                    if (childnode.Name == "PortName")
                    {
                        if ((COM.portname = childnode.InnerText.Trim()) == null)
                            COM.portname = "";
                    }
                    else if (childnode.Name == "BaudRate")
                    {
                        // Non-numeric text makes TryParse fail and store 0, which this line then
                        // replaces with the fallback; the numeric settings below follow the same
                        // pattern, each with its own fallback.
                        if (!Int32.TryParse(childnode.InnerText.Trim(), out COM.baudrate))
                            COM.baudrate = 2;

                    }
                    else if (childnode.Name == "Parity")
                    {
                        if (!Int32.TryParse(childnode.InnerText.Trim(), out COM.parity))
                            COM.parity = 0;
                    }
                    else if (childnode.Name == "DataBites")
                    {
                        if (!Int32.TryParse(childnode.InnerText.Trim(), out COM.databites))
                            COM.databites = 8;
                    }
                    else if (childnode.Name == "StopBites")
                    {
                        if (!Int32.TryParse(childnode.InnerText.Trim(), out COM.stopbites))
                            COM.stopbites = 2;

                    }
                    else if (childnode.Name == "RecordDuration")
                    {
                        if (!Int32.TryParse(childnode.InnerText.Trim(), out COM.recordduration))
                            COM.recordduration = 2;
                    }
                }
        }
            return COM;
        }
        /// <summary>
        /// Writes each field of comparam into the matching existing child of COMPortSetting; an
        /// element absent from the file is not created, so that setting stays unsaved. Numbers are
        /// stored with ToString, which the TryParse calls in ReadCOMSetting read back.
        /// </summary>
        public static void WriteCOMSetting(COM_PARAM comparam)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            XmlNode node = null;
            // On a load failure nothing is saved, so the configuration file is left as it is.
            try
            {
                doc.Load(Form1.UPPER_PATH + Form1.SYS_CONFIG_PATH + Form1.CONFIG_FILE);
                node = doc.DocumentElement.SelectSingleNode("COMPortSetting");
            }
            catch (Exception)
            {
                return;
            }
            // With no COMPortSetting section nothing is changed, yet the document is still saved
            // below, rewriting the file with its loaded content.
            if (node != null)
            {
                foreach (XmlNode childnode in node)
                {
                    if (childnode.Name == "PortName")
                    {
                        childnode.InnerText = comparam.portname;
                    }
                    else if (childnode.Name == "BaudRate")
                    {
                        childnode.InnerText = comparam.baudrate.ToString();
                    }
                    else if (childnode.Name == "Parity")
                    {
                        childnode.InnerText = comparam.parity.ToString();
                    }
                    else if (childnode.Name == "DataBites")
                    {
                        childnode.InnerText = comparam.databites.ToString();
                    }
                    else if (childnode.Name == "StopBites")
                    {
                        childnode.InnerText = comparam.stopbites.ToString();
                    }
                    else if (childnode.Name == "RecordDuration")
                    {
                        childnode.InnerText = comparam.recordduration.ToString();
                    }
                }
            }
            // Save runs outside the try, so a failure to write, such as a read-only file,
            // propagates to the caller.
            doc.Save(Form1.UPPER_PATH + Form1.SYS_CONFIG_PATH + Form1.CONFIG_FILE);
        }
        //读入文件工作空间参数
        public static WorkSpace WorkSpaceRead()
        {
            // Builds a WorkSpace from the WorkSpace section in the same way as ReadCOMSetting;
            // text fields are trimmed, and on any load failure the object is returned with its
            // initial values.
            WorkSpace wp = new WorkSpace();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            XmlNode node = null;
            try
            {
                doc.Load(Form1.UPPER_PATH + Form1.SYS_CONFIG_PATH + Form1.CONFIG_FILE);
                node = doc.DocumentElement.SelectSingleNode("WorkSpace");
            }
            catch (Exception)
            {

            }
            if (node != null)
            {
                foreach (XmlNode childnode in node)
                {
                    if (childnode.Name == "HoistDataFile")
                    {
                        wp.RecordFile = childnode.InnerText.Trim();
                    }
                    else if (childnode.Name == "SaveToFile")
                    {
                        // Boolean.TryParse accepts "true" or "false" in any letter case with
                        // surrounding whitespace, so the "True" or "False" written by
                        // WorkSpaceWrite reads back; any other text gives false.
                        if (!Boolean.TryParse(childnode.InnerText.Trim(), out wp.SaveToFile))
                            wp.SaveToFile = false;

                    }
                    else if (childnode.Name == "AutoGetDirectory")
                    {
                        if (!Boolean.TryParse(childnode.InnerText.Trim(), out wp.AutoGetDirectory))
                            wp.AutoGetDirectory = false;
                    }
                    else if (childnode.Name == "Company")
                    {
                        wp.Company = childnode.InnerText.Trim();
                    }
                    else if (childnode.Name == "Field")
                    {
                        wp.Field = childnode.InnerText.Trim();
                    }
                    else if (childnode.Name == "Unit_Crew_Code")
                    {
                        wp.UnitCrew = childnode.InnerText.Trim();
                    }
                    else if (childnode.Name == "Well")
                    {
                        wp.Well = childnode.InnerText.Trim();
                    }
                    else if (childnode.Name == "FileNO")
                    {
                        // A non-integer FileNO such as "12a", or an empty element, gives 0.
                        if (!int.TryParse(childnode.InnerText.Trim(), out wp.FileNO))
                            wp.FileNO = 0;
                    }
                    else if (childnode.Name == "Operator")
                    {
                        wp.Operator = childnode.InnerText.Trim();
                    }
                    else if (childnode.Name == "JobID")
                    {
                        wp.JobID = childnode.InnerText.Trim();
                    }

                }
            }
            return wp;
        }
        //写入文件工作空间参数
        public static void WorkSpaceWrite(WorkSpace WS)
        {

            //取得WorkSpace节点引用
            XmlDocument doc = new XmlDocument();
            // Mirrors WriteCOMSetting for the WorkSpace section: only existing child elements are
            // updated, unknown ones are left alone, and the document is saved even when the
            // section is missing.
            doc.XmlResolver = null;
            XmlNode node = null;
            try
            {
                // On a load failure nothing is saved, so the file is left as it is.
                doc.Load(Form1.UPPER_PATH + Form1.SYS_CONFIG_PATH + Form1.CONFIG_FILE);
                node = doc.DocumentElement.SelectSingleNode("WorkSpace");
            }
            catch (Exception)
            {
                return;
            }

            if (node != null)
            {

                foreach (XmlNode childnode in node)
                {
                    if (childnode.Name == "HoistDataFile")
                    {
                        childnode.InnerText = WS.RecordFile;
                    }
                    else if (childnode.Name == "SaveToFile")
                    {
                        // bool.ToString writes "True" or "False", which WorkSpaceRead parses back.
                        childnode.InnerText = WS.SaveToFile.ToString();

                    }
                    else if (childnode.Name == "AutoGetDirectory")
                    {
                        childnode.InnerText = WS.AutoGetDirectory.ToString();
                    }
                    else if (childnode.Name == "Company")
                    {
                        childnode.InnerText = WS.Company;
                    }
                    else if (childnode.Name == "Field")
                    {
                        childnode.InnerText = WS.Field;
                    }
                    else if (childnode.Name == "Unit_Crew_Code")
                    {
                        childnode.InnerText = WS.UnitCrew;
                    }
                    else if (childnode.Name == "Well")
                    {
                        childnode.InnerText = WS.Well;
                    }
                    else if (childnode.Name == "FileNO")
                    {
                        // FileNO is written as a plain integer so WorkSpaceRead can parse it; if
                        // the file is later edited to a non-number it reads back as 0.
                        childnode.InnerText = WS.FileNO.ToString();
                    }
                    else if (childnode.Name == "Operator")
                    {
                        childnode.InnerText = WS.Operator;
                    }
                    else if (childnode.Name == "JobID")
                    {
                        childnode.InnerText = WS.JobID;
                    }
                }

            }

            // As in WriteCOMSetting, an error while saving is not caught here and reaches the
            // caller.
            doc.Save(Form1.UPPER_PATH + Form1.SYS_CONFIG_PATH + Form1.CONFIG_FILE);
        }



        /// <summary>
        /// Reads the LogFile2KCommand section as trimmed strings with no parsing or validation, so
        /// each field holds exactly its element's text; fields whose element is missing, or all of
        /// them when loading fails, keep the values LogFile2KCommand starts with.
        /// </summary>
        public static LogFile2KCommand Command2KRead()
        {
            LogFile2KCommand cmd = new LogFile2KCommand();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            XmlNode node = null;
            try
            {
                doc.Load(Form1.UPPER_PATH + Form1.SYS_CONFIG_PATH + Form1.CONFIG_FILE);
                node = doc.DocumentElement.SelectSingleNode("LogFile2KCommand");
            }
            catch (Exception)
            {

            }
            if (node != null)
            {
                foreach (XmlNode childnode in node)
                {
                    if (childnode.Name == "ADChannel")
                    {
                        cmd.ADChannel = childnode.InnerText.Trim();
                    }
                    else if (childnode.Name == "CardSpace")
                    {
                        cmd.CardSpace = childnode.InnerText.Trim();
                    }
                    else if (childnode.Name == "DownloadFile")
                    {
                        cmd.DownloadFile = childnode.InnerText.Trim();
                    }
                    else if (childnode.Name == "EraseAll")
                    {
                        cmd.EraseAll = childnode.InnerText.Trim();
                    }
                    else if (childnode.Name == "FileCounts")
                    {
                        cmd.FileCounts = childnode.InnerText.Trim();
                    }
                    else if (childnode.Name == "RTCTime")
                    {
                        cmd.RTCTime = childnode.InnerText.Trim();
                    }
                }
            }
            return cmd;
        }
    }

}    
