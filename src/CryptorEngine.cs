using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
//Encryption Decryption Function
//this class is used to Encrypt and Decrypt the data

namespace IXBENEX
{
    /// <summary>
    /// GetOutDataValue reverses GetDataValue only under the same EncryptionKey setting. Text is
    /// encoded as UTF-32, four bytes per character. For example, "abc" is 12 bytes, padded to 16
    /// for the 8-byte block, which gives 24 Base64 characters.
    /// </summary>
    public class CryptorEngine
    {
        //This function is used for Encyrpt the value
        public static string GetDataValue(string inputValue)
        {
            try
            {
                //temporary byte array
                byte[] temp_key;
                //Convert input string to bytes
                byte[] _inputValue = UTF32Encoding.UTF32.GetBytes(inputValue);
                //key value from the settings
                string key = System.Configuration.ConfigurationManager.AppSettings["EncryptionKey"];

                //create MD5CryptoService
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                //1 md5 convert key to byte code
                temp_key = md5.ComputeHash(UTF32Encoding.UTF32.GetBytes(key));
                //2 dispose the md5 object
                md5.Clear();
                //3 create the object of TripleDESCryptoService
                TripleDESCryptoServiceProvider TrDES = new TripleDESCryptoServiceProvider();
                //assign the bytes key to Key property of TripleDESCryptoService
                TrDES.Key = temp_key;
                //4. convert into electronic codebooks mode
                TrDES.Mode = CipherMode.ECB;
                //4 specifies how the padding is added in information and padding the key  
                TrDES.Padding = PaddingMode.PKCS7;
                //5.  TransformFinalBlock method is doing final conversion on byte array against the key
                //passes the string byte value into the function
                //the first parameter is the value which is to be encrypt
                //the second parameter is the position of byte from where the TransformFinalBlock start its conversion
                //in this case 0
                //the third parameter is the length of the length of the string which is to be encypt
                byte[] EncryptedByte = TrDES.CreateEncryptor().TransformFinalBlock(_inputValue, 0, _inputValue.Length);
                //6 dispose the TRDES object
                TrDES.Clear();
                //return the value to the desired string
                return Convert.ToBase64String(EncryptedByte, 0, EncryptedByte.Length);
                
            }
            catch
            {
                //on error 
                return "0";
            }
        }


        public static string GetOutDataValue(string inputValue)
        {
            try
            {
                byte[] temp_key;
                // The input must be Base64; anything else throws and returns "0".
                byte[] _inputValue = Convert.FromBase64String(inputValue);
                string key = System.Configuration.ConfigurationManager.AppSettings["EncryptionKey"];

                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                // MD5 yields 16 bytes, a key length TripleDES accepts. Both methods must derive
                // the key the same way.
                temp_key = md5.ComputeHash(UTF32Encoding.UTF32.GetBytes(key));
                md5.Clear();

                TripleDESCryptoServiceProvider TrDES = new TripleDESCryptoServiceProvider();
                TrDES.Key = temp_key;
                TrDES.Mode = CipherMode.ECB;
                TrDES.Padding = PaddingMode.PKCS7;


                // A different key or altered ciphertext normally fails the PKCS7 padding check and
                // throws.
                byte[] DecryptedByte = TrDES.CreateDecryptor().TransformFinalBlock(_inputValue, 0, _inputValue.Length);
                TrDES.Clear();
                // UTF-32 here must match the encoding GetDataValue used.
                return UTF32Encoding.UTF32.GetString(DecryptedByte); 
            }
            catch
            {
                // The same "0" that GetDataValue returns on failure; it cannot be told apart from
                // a real value of "0".
                return "0";
            }
        }

    }
}
