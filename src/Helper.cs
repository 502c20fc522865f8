using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

/// <summary>
/// Save encoding for SaveManager: the state as XML, encrypted into a plain Base64 string that
/// PlayerPrefs can hold.
/// </summary>
public static class Helper
{
    private static readonly byte[] key = Encoding.UTF8.GetBytes("NinjaSaveStateKey-32-bytes-long!");
    private static readonly byte[] iv = Encoding.UTF8.GetBytes("NinjaSaveStateIV");

    public static string Serialize<T>(T toSerialize)
    {
        XmlSerializer xml = new XmlSerializer(typeof(T));
        StringWriter writer = new StringWriter();
        xml.Serialize(writer, toSerialize);
        return writer.ToString();
    }

    public static T Deserialize<T>(string toDeserialize)
    {
        XmlSerializer xml = new XmlSerializer(typeof(T));
        return (T)xml.Deserialize(new StringReader(toDeserialize));
    }

    public static string Encrypt(string toEncrypt)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = key;
            return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(toEncrypt), iv));
        }
    }

    /// <summary>
    /// Throws on a string that Encrypt did not make; SaveManager does not catch it.
    /// </summary>
    public static string Decrypt(string toDecrypt)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = key;
            return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(toDecrypt), iv));
        }
    }
}
