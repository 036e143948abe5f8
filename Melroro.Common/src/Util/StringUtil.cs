/*
 * Collects static string helpers used across the program: digit and non-digit filtering,
 * null-tolerant emptiness and trim checks, random codes, Chinese numerals, option letters, binary
 * and XML byte round-trips, Base64 and hex conversion, and validation of ports, IPv4 strings,
 * positive integers and file names. Most methods are independent and stateless. The exceptions are
 * NumberRandom, which shares the static numberHT table across every call, and the instance pair
 * getRandomNum and getNum, which need an instance.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Xml;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

using Melroro.Common.Exceptions;

namespace Melroro.Common.Util
{
    /// <summary>
    /// 助手类
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// Remembers every code NumberRandom has handed out, across calls, so that a new code is
        /// not a repeat until the table is cleared.
        /// </summary>
        private static Hashtable numberHT = new Hashtable();

        /// <summary>
        /// The 32-character alphabet for GenerateRandom: the digits 2 to 9 and the lowercase
        /// letters without l and o. Next(32) indexes all of it.
        /// </summary>
        private static char[] constant = 
  {'2','3','4','5','6','7','8','9','a','b','c','d','e','f','g','h',
   'i','j','k','m','n','p','q','r','s','t','u','v','w','x','y','z'};

        /// <summary>
        /// The ten digits NumberRandom draws from. Each is picked with equal chance, so their order
        /// does not affect the result.
        /// </summary>
        private static char[] numberConstant ={ '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };



        /// <summary>
        /// Keeps only the characters Char.IsNumber accepts and parses what remains. For example,
        /// "a1b2c3" becomes "123", which returns 123. Input with no digits, or digits beyond Int32
        /// range, makes Parse throw, and the method returns -1.
        /// </summary>
        private static int ExactTheNumberFromString(string valueString)
        {
            StringBuilder sb = new StringBuilder(valueString);
            for (int i = 0; i < sb.Length; i++)
            {
                if (!Char.IsNumber(sb[i]))
                {
                    // Replace swaps every occurrence of that character, not only position i. The
                    // length stays the same, so the index stays valid.
                    sb.Replace(sb[i], ' ');
                }
            }
            // Also removes spaces that were in the input, since they were never numbers.
            sb.Replace(" ", "");
            try
            {

                return Int32.Parse(sb.ToString());

            }
            catch (Exception)
            {

                return -1;
            }

        }

        /// <summary>
        /// 从字符串中去除数字字符，返回剩余的字符（不区分中文还是其他字符）。
        /// </summary>
        public static string ExactTheCharsFromString(string valueString)
        {
            try
            {
                StringBuilder sb = new StringBuilder(valueString);
                for (int i = 0; i < sb.Length; i++)
                {
                    // This is the reverse of ExactTheNumberFromString. Numeric characters become
                    // spaces and are removed at the end, together with any spaces already in the
                    // input, so "a 1b" gives "ab".
                    if (Char.IsNumber(sb[i]))
                    {
                        sb.Replace(sb[i], ' ');
                    }
                }
                sb.Replace(" ", "");

                return sb.ToString();
            }
            catch (Exception)
            {

                return null;
            }

        }

        #region 常见操作

        /// <summary>
        /// 验证字符串是否有长度,为空格字符串也认为是有长度的。
        /// 注意string为null的情况
        /// </summary>
        /// <param name="target">需检查的串</param>
        /// <returns></returns>
        public static bool HasLength(String target)
        {
            // A string made only of spaces counts as having length. Use HasText to reject it.
            return (target != null && target.Length > 0);
        }

        /// <summary>
        /// 验证字符串是否有内容,是否不为空格或null。对空字符占位的情况做了处理。
        /// 其他解释与HasLength相同
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool HasText(String target)
        {
            if (target == null)
            {
                return false;
            }

            // Trimming first makes whitespace-only strings count as having no text.
            return (HasLength(target.Trim()));
        }

        /// <summary>
        /// 检验一个是否是空字符串的封装，HasText的取反
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(String target)
        {
            // This differs from string.IsNullOrEmpty: here a whitespace-only string is also
            // treated as empty.
            return !HasText(target);
        }

        public static bool Equals(string strA, string strB)
        {
            // A null on either side gives false, even when both are null.
            if (strA == null || strB == null)
            {
                return false;
            }
            // Surrounding whitespace is ignored, so " a" equals "a ". Case is still compared.
            return String.Equals(strA.Trim(), strB.Trim());
        }

        /// <summary>
        /// 字符串前后空白处理，返回一个确保不为null的字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static String Trim(String str)
        {
            // Callers can chain string calls on the result without a null check.
            if (str == null)
            {
                return "";
            }
            else
            {
                return str.Trim();
            }
        }

        /// <summary>
        /// 获取实例化id
        /// </summary>
        /// <returns></returns>
        public static string GetGuid()
        {

            // The "N" format gives 32 hex digits with no hyphens or braces.
            return Guid.NewGuid().ToString("N");

        }

        /// <summary>
        /// 获得格式化时间字符串(精确到毫秒)
        /// </summary>
        /// <returns></returns>
        public static string GetMillisecondFormat(DateTime time)
        {
            // The date part follows the current culture's short date pattern. The time part is the
            // TimeSpan default format, hh:mm:ss followed by seven fraction digits, such as
            // 13:05:09.1234567. The fraction is left out when it is zero.
            return String.Format("{0} {1}", time.ToShortDateString(), time.TimeOfDay);
        }

        #endregion

        #region 随机数相关

        /// <summary>
        /// 生成指定长度随机数字符串
        /// </summary>
        /// <param name="Length">随机数长度</param>
        /// <returns></returns>
        public static string GenerateRandom(int Length)
        {
            StringBuilder sb_Rnd = new StringBuilder(32);
            Random rnd_Num = new Random();
            // A Length of zero or less skips the loop and returns "".
            for (int i = 0; i < Length; i++)
            {
                System.Threading.Thread.Sleep(1);
                sb_Rnd.Append(constant[rnd_Num.Next(32)]);
            }
            return sb_Rnd.ToString();
        }

        #endregion

        public static string NumberRandom(int Length)
        {
            string rand = "";
            // Draws a whole code of Length digits on each pass, and repeats until it gets one that
            // is not in numberHT. The new code is recorded before the method returns it.
            while (true)
            {
                StringBuilder sb_Rnd = new StringBuilder(10);
                Random rnd_Num = new Random();
                for (int i = 0; i < Length; i++)
                {
                    System.Threading.Thread.Sleep(1);
                    sb_Rnd.Append(numberConstant[rnd_Num.Next(10)]);
                }

                rand = sb_Rnd.ToString();

                if (!numberHT.ContainsKey(rand))
                {
                    numberHT.Add(rand, rand);
                    break;
                }
                else
                {
                    // Clears the history once it holds 9999 codes or every possible code of this
                    // length. After that, repeats are allowed and the loop can end. For example,
                    // with Length 1 there are ten codes; once all ten are stored, the next
                    // duplicate draw sees Count 10 >= 10 and clears the table.
                    if (numberHT.Count >= 9999 || numberHT.Count >= Math.Pow(10, Length))
                    {
                        numberHT.Clear();
                    }
                }
            }

            // The stored value is the key itself, so this returns the same text as rand.
            return numberHT[rand].ToString();
        }



        /// <summary>
        /// Returns num distinct values from the range minValue up to, but not including, maxValue.
        /// The range must hold at least num values, because getNum keeps redrawing until it finds a
        /// value not used yet.
        /// </summary>
        public int[] getRandomNum(int num, int minValue, int maxValue)
        {
            Random ra = new Random(unchecked((int)DateTime.Now.Ticks));
            int[] arrNum = new int[num];
            int tmp = 0;
            for (int i = 0; i <= num - 1; i++)
            {
                tmp = ra.Next(minValue, maxValue);
                // used holds a copy of only the first i results. The zeros in the unfilled slots
                // of arrNum therefore do not count as taken values.
                int[] used = new int[i];
                Array.Copy(arrNum, used, i);
                arrNum[i] = getNum(used, tmp, minValue, maxValue, ra);

            }

            return arrNum;
        }

        /// <summary>
        /// Scans the values already taken. On a clash it draws a new value and rescans from the
        /// start by calling itself again, so each redraw adds one level of recursion.
        /// </summary>
        private int getNum(int[] arrNum, int tmp, int minValue, int maxValue, Random ra)
        {
            for (int i = 0; i <= arrNum.Length - 1; i++)
            {
                if (arrNum[i] == tmp)
                {
                    tmp = ra.Next(minValue, maxValue);
                    // 递归
                    return getNum(arrNum, tmp, minValue, maxValue, ra);
                }
            }
            return tmp;
        }



        /// <summary>
        /// 根据数字返回中文数文
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string GetChineseNum(int num)
        {

            // Zero and negative numbers give an empty string, as does anything from 100000 upward
            // (see the end of the method).
            if (num <= 0) return "";

            if (num < 10)
            {
                switch (num)
                {
                    case 1:
                        return "一";
                    case 2:
                        return "二";
                    case 3:
                        return "三";
                    case 4:
                        return "四";
                    case 5:
                        return "五";
                    case 6:
                        return "六";
                    case 7:
                        return "七";
                    case 8:
                        return "八";
                    case 9:
                        return "九";
                    default:
                        return "";
                }
            }

            if (num >= 10 && num < 100)
            {
                // The tens digit is always spoken, so 15 gives "一十五" and 20 gives "二十", since the
                // remainder 0 adds nothing.
                return GetChineseNum(num / 10) + "十" + GetChineseNum(num % 10);
            }


            if (num >= 100 && num < 1000)
            {
                // "零" is added only when the tens digit is zero but the ones digit is not. For
                // example, 105 gives "一百零五", 110 gives "一百一十", and 100 gives "一百".
                return GetChineseNum(num / 100) + "百" + (num % 100 > 0 && num % 100 < 10 ? "零" : "") + GetChineseNum(num % 100);
            }

            if (num >= 1000 && num < 10000)
            {
                // The same zero rule applies one level up. For example, 1010 has the remainder 10,
                // which is below 100, so it gives "一千零一十". Then 1100 gives "一千一百".
                return GetChineseNum(num / 1000) + "千" + (num % 1000 > 0 && num % 1000 < 100 ? "零" : "") + GetChineseNum(num % 1000);
            }

            if (num >= 10000 && num < 100000)
            {
                // Numbers from 10000 to 99999 follow the same pattern with "万". For example, 10005
                // has the remainder 5, which is below 1000, so it gives "一万零五".
                return GetChineseNum(num / 10000) + "万" + (num % 10000 > 0 && num % 10000 < 1000 ? "零" : "") + GetChineseNum(num % 10000);
            }

            return "";

        }

        /// <summary>
        /// 根据0起顺序数字得到选项的序号(A、B、C), 最大支持26个选项(从A一直到Z)
        /// </summary>
        /// <param name="optionIndex"></param>
        /// <returns></returns>
        public static string GetNumberChar(int optionIndex)
        {
            int asciiA = Convert.ToInt32('A');
            // Index 0 gives "A" and 25 gives "Z". Any index past 25 yields a character after 'Z'
            // and returns "".
            char asciiChar = (char)(asciiA + optionIndex);
            if (asciiChar > 'Z')
            {
                return "";
            }
            return asciiChar.ToString();
        }

        #region 序列化与反序列化
        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] SerializeObject(object obj)
        {
            IFormatter formatter = new BinaryFormatter();
            byte[] result = null;
            using (MemoryStream inMemory = new MemoryStream())
            {
                // BinaryFormatter needs the object graph to be marked serializable, or Serialize
                // throws. DeSerializeObject is the matching reader.
                formatter.Serialize(inMemory, obj);
                result = inMemory.ToArray();
            }
            return result;
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static object DeSerializeObject(byte[] buffer)
        {
            IFormatter formatter = new BinaryFormatter();
            object result = null;
            using (MemoryStream outMemory = new MemoryStream(buffer))
            {
                result = formatter.Deserialize(outMemory);
            }
            return result;
        }
        #endregion

        #region XML序列化与反序列化
        /// <summary>
        /// XML序列化对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] XmlSerializeObject(object obj)
        {
            byte[] result = null;

            using (MemoryStream inMemory = new MemoryStream())
            {
                System.Xml.Serialization.XmlSerializer serializer = 
                    new XmlSerializer(obj.GetType());
                serializer.Serialize(inMemory, obj);

                inMemory.Position = 0;
                result = inMemory.ToArray();
            }

            return result;
        }

        /// <summary>
        /// XML反序列化对象
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="type">序列化前对象的类型</param>
        /// <returns></returns>
        public static object DeXmlSerializeObject(byte[] buffer, Type type)
        {
            object result = null;
            using (MemoryStream outMemory = new MemoryStream(buffer))
            {
                XmlSerializer serializer = 
                    new XmlSerializer(type);
                result = serializer.Deserialize(outMemory);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 转换明文字符串为base64格式字符串
        /// </summary>
        /// <param name="plainString"></param>
        /// <returns></returns>
        public static string GetBase64String(string plainString)
        {
            // Encoding.Default is also used by GetFromBase64String, so a round trip on the same
            // machine returns the original text. Text encoded where the default encoding differs
            // may not decode to the same characters.
            byte[] bytePlainString = Encoding.Default.GetBytes(plainString);
            return Convert.ToBase64String(bytePlainString);
        }

        /// <summary>
        /// 转换base64格式字符串为明文字符串
        /// </summary>
        /// <param name="base64String"></param>
        /// <returns></returns>
        public static string GetFromBase64String(string base64String)
        {
            byte[] bytePlainString = Convert.FromBase64String(base64String);
            return Encoding.Default.GetString(bytePlainString);
        }

        /// <summary>
        /// 转换base64格式字符串为十六进制字符串
        /// </summary>
        /// <param name="base64String"></param>
        /// <returns></returns>
        public static string GetMD5StringFromBase64(string base64String)
        {
            byte[] bytePlainString = Convert.FromBase64String(base64String);
            // BitConverter writes bytes as uppercase hex pairs separated by hyphens, and the
            // hyphens are then removed. For example, the bytes 0x0A and 0xFF become "0AFF".
            string result = BitConverter.ToString(bytePlainString).Replace("-", "");
            return result;
        }

        /// <summary>
        /// 检验是否为端口
        /// </summary>
        /// <param name="localPort"></param>
        public static void CheckPort(string localPort)
        {
            // This is the framework's string.IsNullOrEmpty, not this class's own. A string of
            // spaces gets past this check and then fails the digit check below.
            if (string.IsNullOrEmpty(localPort))
            {
                throw new BusinessException("端口号必须填写！");
            }
            // The checks run in order, and the first one to fail sets the message. "123456" fails
            // on length. "70000" passes length and parsing, then fails the range check. "-1" fails
            // as a negative number. Port 0 is accepted.
            if (localPort.Length > 5)
            {
                throw new BusinessException("端口号最大长度为5位！");
            }
            int port = 0;
            if (!int.TryParse(localPort, out port))
            {
                throw new BusinessException("端口号必须为数字！");
            }
            if (port < 0)
            {
                throw new BusinessException("端口号必须为正整数！");
            }
            if (port > 65535)
            {
                throw new BusinessException("端口号的范围为：0-65535！");
            }
        }

        #region IP地址正则字符串

        /// <summary>
        /// 正则的IP正则字符串
        /// </summary>
        private const string ipPattern = @"(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])";

        /// <summary>
        /// 判断一个IP地址字符串是否是IP地址字符串
        /// </summary>
        /// <param name="ipString"></param>
        /// <returns></returns>
        public static bool IsIPString(string ipString)
        {
            if (string.IsNullOrEmpty(ipString))
            {
                return false;
            }
            
            if (Regex.IsMatch(ipString, "^" + ipPattern + "$"))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region 返回传入字符串为正整数的判断结果

        /// <summary>
        /// 返回传入字符串为正整数的判断结果
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNumber(string str)
        {
            int i = 0;
            // TryParse first rules out non-numbers and values outside Int32 range. The regex then
            // rules out zero, leading zeros and signs. For example, "007" and "+5" both parse but
            // are rejected.
            if (!int.TryParse(str, out i))
            {
                return false;
            }
            //系统只支持正整数的序号
            Regex regex = new Regex("^[1-9][0-9]*[1-9]?$");
            if (!regex.IsMatch(str))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region 文件名合法性匹配
        /// <summary>
        /// 文件名合法性匹配(只能为英文，数字，下划线的任意组合)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsAnswerPackName(string str)
        {
            // Null, empty and whitespace-only names are rejected before the regex, because the
            // pattern alone would match an empty string.
            if (str == null || str.Trim() == "")
            {
                return false;
            }
            //和答题卡导入系统需要的文件名正则一致
            Regex regex = new Regex(@"^([a-zA-Z]|\d|_)*$");
            if (regex.IsMatch(str))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 获得字符串的长度,两个字节算一个
        /// <summary>
        /// 获得字符串的长度,两个字节算一个
        /// </summary>
        /// <param name="strTemp"></param>
        /// <returns></returns>
        public static int GetStrLength(string strTemp)
        {
            int charLength = 0;
            // Each character in the CJK range counts as 2 and every other character counts as 1,
            // so "ab中" gives 4. strTemp must not be null.
            for (int i = 0; i < strTemp.Length; i++)
            {
                if (StringUtil.IsChineseLetter(strTemp, i))
                {
                    charLength += 2;
                }
                else
                {
                    charLength += 1;
                }
            }
            return charLength;
        }

        /// <summary>
        /// 判断字符串指定索引位置的元素是否属于中文字符
        /// </summary>
        /// <param name="input"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static bool IsChineseLetter(string input, int index)
        {
            int codeNum = 0;
            // The range 0x4E00 to 0x9FFF is the CJK Unified Ideographs block.
            int chfrom = Convert.ToInt32("4e00", 16);    //范围（0x4e00～0x9fff）转换成int（chfrom～chend）
            int chend = Convert.ToInt32("9fff", 16);

            // An empty input returns false before ConvertToUtf32 is called.
            if (input != "")
            {
                codeNum = char.ConvertToUtf32(input, index);
                if (codeNum >= chfrom && codeNum <= chend)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 把传入的字符转转换为数字（不涉及到任何对象类型的操作，只支持传入为字符串）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static int GetNum(object input)
        {
            // Null, blank text and text that does not parse all give 0. A result of 0 cannot show
            // whether the input was "0" or something invalid.
            if (input == null)
            {
                return 0;
            }
            string inputS = input.ToString();
            if (IsNullOrEmpty(inputS))
            {
                return 0;
            }

            int result = 0;
            // The default TryParse allows surrounding whitespace and a leading sign, so " 7 "
            // gives 7 and "-3" gives -3.
            if (int.TryParse(inputS, out result))
            {
                return result;
            }

            return 0;
        }
    }
}
