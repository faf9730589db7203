using System.Security.Cryptography;
using System.Text;

namespace TomPass
{
    /// <summary>
    /// パスワード文字列の確認と生成
    /// </summary>
    public static class PasswordText
    {
        private const string PASSWORD_CHARS = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        private const int PASSWORD_LENGTH = 16;

        /// <summary>
        /// パスワードに使えない文字（印字可能なASCII以外）があるか
        /// </summary>
        /// <param name="text">パスワード</param>
        /// <returns>true:使えない文字あり false:なし</returns>
        public static bool CheckInvalidChar(string text)
        {
            foreach (char c in text)
            {
                if (c < ' ' || c > '~')
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 暗号論的乱数によるパスワードの生成
        /// </summary>
        /// <returns>生成したパスワード</returns>
        public static string CreatePassword()
        {
            StringBuilder sb = new StringBuilder();
            byte[] rnd = new byte[1];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                while (sb.Length < PASSWORD_LENGTH)
                {
                    rng.GetBytes(rnd);
                    // 偏りが出ないよう、文字数の倍数未満の値だけを使う
                    if (rnd[0] < 256 - 256 % PASSWORD_CHARS.Length)
                    {
                        sb.Append(PASSWORD_CHARS[rnd[0] % PASSWORD_CHARS.Length]);
                    }
                }
            }
            return sb.ToString();
        }
    }
}
