/*
 * Plain data holders for serial command exchanges: PredefinedCommand keeps a fixed command with
 * its index, expected reply length and repeat count, while ParameterRequestCommand also carries
 * the reply text, its numeric value and an accepted range.
 */
namespace BenchMarkLogFileAssistant
{
    public class PredefinedCommand
    {
        public string strCommand;        //预定义命令
        public int index;              //命令索引
        public int bytesToRead;        //命令返回所需读取的字节数

        //连续发送参数校验命令的次数，主要指磁鼓编码命令，最后一次校验后台参
        //数是否符合要求是否发送FF指令
        //如果trailtimes==0，表示单条极限命令，不必重复发送
        public int trailTimes;         
    }
    public class ParameterRequestCommand
    {
        public string Title;          //参数文本名称
        //当StrResult为“”，valueResult为指定范围之外的任意值时，
        //表示仅发送命令并接收返回值以确认删除该命令

        public string strResult;      
        public double valueResult;    //对strResult进行Double类型转换后得到的值
        //发送的提取数据命令
        public string stringCommand;
        public int bytesToRead;       //命令返回的数据长度
        public int bytesRead;         //下位机成功接收的字节数
        public int trailTimes;        //重复发送次数

        public double RangeL;         //返回数据的左范围
        public double RangeR;         //返回数据的右范围

        //参数请求命令构造函数，若范围归为[-1.0，-1.0]，则不进行读入数据的判断
        public ParameterRequestCommand(string command, int bytestoread, string title
            , double rangel = -1.0, double ranger = -1.0, int times = 0, int bytesreadinit = 0)
        {
            // Only the command, lengths, title, range and counters are set here, and strResult
            // stays null and valueResult 0.0 until filled later; new ParameterRequestCommand("X",
            // 4, "T") gives range [-1.0, -1.0], trailTimes 0 and bytesRead 0.
            stringCommand = command;
            bytesToRead = bytestoread;
            Title = title;
            RangeL = rangel;
            RangeR = ranger;
            trailTimes = times;
            bytesRead = bytesreadinit;
        }
    }
}
