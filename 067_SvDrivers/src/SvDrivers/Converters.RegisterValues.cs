using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.IO.Ports;

namespace SvDrivers
{
    public partial class Converters
    {

        #region Modbus manager

        #region Conversion des valeurs

        /// <summary>
        /// Conversion des valeurs en tableau de bool.
        /// </summary>
        /// <param name="values">Valeurs à convertir.</param>
        /// <returns>Tableau de bool.</returns>
        public static bool[] ConvertValuesToBoolArray(List<object> values)
        {
            try
            {
                if (values == null)
                    return new bool[] { };

                bool[] array = new bool[values.Count];
                int i = 0;

                foreach (var value in values)
                {
                    bool flag;

                    if (value.ToString().ToUpper() == "1")
                        flag = true;
                    else if (value.ToString().ToUpper() == "0")
                        flag = false;
                    else
                        bool.TryParse(value.ToString(), out flag);

                    array[i] = flag;
                    i++;
                }

                return array;
            }
            catch (Exception) { }
            return new bool[] { };
        }

        /// <summary>
        /// Conversion des flags en objet.
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static List<object> ConvertArrayToListObject(bool[] array)
        {
            List<object> result = new List<object>();
            foreach (var flag in array)
            {
                result.Add(flag);
            }
            return result;
        }

        /// <summary>
        /// Convert mot modbus en liste d'objet (en fonction des types)
        /// </summary>
        /// <param name="array"></param>
        /// <param name="lenght"></param>
        /// <param name="bit"></param>
        /// <param name="type"></param>
        /// <param name="byteSwap"></param>
        /// <returns></returns>
        public static List<object> ConvertArrayToListObject(ushort[] array, int lenght, int bit, string type, string byteSwap)
        {
            List<object> result = new List<object>();
            string s = string.Empty;
            for (int i = 0; i < array.Length; i++)
            {
                // Selon le type de données
                switch (type.ToLower())
                {
                    case "bit":
                        if (bit < 0)
                            return null;

                        string bits = DecimalToBinary(array[i]);

                        for (int j = 0; j < lenght; j++)
                        {
                            if (bits.Length > bit - 1 && bits.Length - bit - 1 >= 0)
                                result.Add(bits[bits.Length - bit - 1].ToString());
                            else
                                result.Add(0);
                            bit++;
                        }
                        break;

                    case "word":
                    case "word unsigned":
                        result.Add(array[i]);
                        break;

                    case "word signed":
                        ushort aa = (ushort)array[i];
                        result.Add(ConvertUshortToShort(aa));
                        break;

                    case "dword signed":
                        int b = ConvertToInt(array[i], array[++i], byteSwap);
                        result.Add(b);
                        break;

                    case "dword":
                    case "dword unsigned":
                        uint c = ConvertToUint(array[i], array[++i], byteSwap);
                        result.Add(c);
                        break;

                    case "string":
                        // identifier les octets du ushort et les ajouter à s
                        string str = DecimalToBinary((long)array[i]);
                        string byte1 = str.Length > 8 ? str.Substring(str.Length - 8, 8) : "0";
                        string byte2 = str.Length > 8 ? str.Substring(0, str.Length - 8) : str;
                        int low = BinaryToDecimal(byte1);
                        int high = BinaryToDecimal(byte2);

                        if (string.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
                            s += (high != 0 ? Char.ConvertFromUtf32(high) : "") + (low != 0 ? Char.ConvertFromUtf32(low) : "");
                        else
                            s += (low != 0 ? Char.ConvertFromUtf32(low) : "") + (high != 0 ? Char.ConvertFromUtf32(high) : "");
                        break;

                    case "float":
                        float d = ConvertToFloat(array[i], array[++i], byteSwap);
                        result.Add(d);
                        break;

                    default:
                        result.Add(array[i]);
                        break;
                }
            }
            // Si pas vide, ajouter string
            if (!string.IsNullOrEmpty(s))
                result.Add(s);

            return result;
        }

        /// <summary>
        /// Récupère les 32 bits correspondants aux deux ushorts passés en paramètres.
        /// </summary>
        /// <param name="valUshort1"></param>
        /// <param name="valUshort2"></param>
        /// <param name="byteSwap"></param>
        /// <returns></returns>
        public static string GetHexaFromUshorts(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            // conversion des ushorts en binaire (string)
            string binary1HighByte = Convert.ToString(valUshort1, 2);
            string binary2LowByte = Convert.ToString(valUshort2, 2);

            // appliquer un padleft au binaire si inférieur à 16 bits
            if (binary1HighByte.Length < 16)
                binary1HighByte = binary1HighByte.PadLeft(16, '0');
            if (binary2LowByte.Length < 16)
                binary2LowByte = binary2LowByte.PadLeft(16, '0');

            // swap le binaire
            if (byteSwap != null && byteSwap.Contains("swap"))
                SwapStrings(ref binary1HighByte, ref binary2LowByte);

            // conversion en hexa
            string hexa1 = BinaryToHex(binary1HighByte);
            string hexa2 = BinaryToHex(binary2LowByte);

            return hexa1 + hexa2;
        }

        /// <summary>
        /// Convertir en int les deux ushorts.
        /// </summary>
        /// <param name="valUshort1"></param>
        /// <param name="valUshort2"></param>
        /// <returns></returns>
        public static int ConvertToInt(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            int val = 0;
            string hexa = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);

            // conversion en int
            if (!string.IsNullOrEmpty(byteSwap) && !byteSwap.ToLower().Contains("big-endian"))
            {
                // convertir en tableau de byte
                byte[] bytes = HexaToByteArray(hexa);

                // si indianité inversée, inverser les byte et les recalculer
                Array.Reverse(bytes);
                val = Convert.ToInt32(Converters.ByteArrayToString(bytes), 16);
            }
            else
                val = Convert.ToInt32(hexa, 16);

            return val;
        }

        /// <summary>
        /// Convertir en uint les deux ushort passés en paramètres.
        /// </summary>
        /// <param name="valUshort1"></param>
        /// <param name="valUshort2"></param>
        /// <returns></returns>
        public static uint ConvertToUint(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            uint val = 0;
            string hexa = GetHexaFromUshorts(valUshort1, valUshort2, byteSwap);

            // conversion en int
            if (!string.IsNullOrEmpty(byteSwap) && !byteSwap.ToLower().Contains("big-endian"))
            {
                // convertir en tableau de byte
                byte[] bytes = HexaToByteArray(hexa);

                // si indianité inversée, inverser les byte et les recalculer
                Array.Reverse(bytes);
                val = Convert.ToUInt32(Converters.ByteArrayToString(bytes), 16);
            }
            else
                val = Convert.ToUInt32(hexa, 16);

            return val;
        }

        /// <summary>
        /// Convertis un float à partir des deux ushorts passés en paramètres.
        /// </summary>
        /// <param name="valUshort1"></param>
        /// <param name="valUshort2"></param>
        /// <returns></returns>
        public static float ConvertToFloat(ushort valUshort1, ushort valUshort2, string byteSwap)
        {
            float val;
            byte[] array = HexaToByteArray(GetHexaFromUshorts(valUshort1, valUshort2, byteSwap));

            // en big-endian (ou par défaut), inverser les byte et les recalculer
            if (string.IsNullOrEmpty(byteSwap) || byteSwap.ToLower().Contains("big-endian"))
            {
                Array.Reverse(array);
                val = BitConverter.ToSingle(array, 0);
            }
            else
                val = BitConverter.ToSingle(array, 0);

            return val;
        }

        /// <summary>
        /// Convertit un ushort en un autre ushort en fonction de l'indianité.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="byteSwap"></param>
        /// <returns></returns>
        public static ushort ConvertUShortToUShort(ushort val, string byteSwap)
        {
            ushort result;
            if (string.IsNullOrEmpty(byteSwap))
                result = val;
            else
            {
                if (!byteSwap.ToLower().Contains("big-endian"))
                {
                    // Décimal en binaire
                    string strBinary = DecimalToBinary(val);

                    // Tant qu'il y a moins de 16 bits, on ajoute un 0 à gauche de la chaine
                    while (strBinary.Length < 16) strBinary = "0" + strBinary;

                    // Inverser deux bytes
                    string temp = strBinary.Substring(0, 8);
                    strBinary = strBinary.Substring(8, 8) + temp;

                    // Binaire en décimal
                    result = BinaryToUshort(strBinary);
                }
                else result = val;
            }
            return result;
        }

        public static short ConvertUshortToShort(ushort val)
        {
            return BinaryToShort(DecimalToBinary(val));
        }

        public static int ConvertUintToInt(uint val)
        {
            return BinaryToInt(DecimalToBinary(val));
        }

        /// <summary>
        /// Conversion des valeurs en tableau de ushort.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="length"></param>
        /// <param name="type"></param>
        /// <param name="byteSwap"></param>
        /// <returns></returns>
        public static ushort[] ConvertValuesToUshortArray(List<object> values, int length, string type, string byteSwap)
        {
            if (values == null || type == null)
                return new ushort[] { };

            type = type.ToLower();

            // si c'est un DWORD ou un FLOAT c'est toujours sur deux registres, donc on double la taille
            if (type.Contains("dword") || type.Contains("float"))
                length = length * 2;

            List<ushort> array = new List<ushort>();

            for (int i = 0; i < values.Count; i++)
            {
                try
                {
                    switch (type)
                    {
                        case "bit":
                            return null;

                        case "word signed":
                            var shortValue = ConvertToForWordSigned(values[i]);
                            if (shortValue.HasValue)
                                array.Add(shortValue.Value);

                            break;
                        default:
                            if (!ushort.TryParse(values[i].ToString(), out ushort Val))
                                break;
                            array.Add(Val);
                            break;

                        case "dword signed":
                            var arrayOfUshortForDwordSigned = ConvertToForDwordSigned(values[i], byteSwap);
                            if (arrayOfUshortForDwordSigned != null)
                            {
                                array.Add(arrayOfUshortForDwordSigned[0]);
                                array.Add(arrayOfUshortForDwordSigned[1]);
                            }
                            break;


                        case "dword":
                        case "dword unsigned":
                            var arrayOfUshortForDword = ConvertToForDword(values[i], byteSwap);
                            if (arrayOfUshortForDword != null)
                            {
                                array.Add(arrayOfUshortForDword[0]);
                                array.Add(arrayOfUshortForDword[1]);
                            }
                            break;


                        case "string":
                            var arrayOfUshort = ConvertToForString(values[i].ToString(), 2 * length, byteSwap);
                            if (arrayOfUshort != null)
                                array.AddRange(arrayOfUshort);
                            break;


                        case "float":
                            var arrayOfUshortForFloat = ConvertToForFloat(values[i], byteSwap);
                            if (arrayOfUshortForFloat != null)
                            {
                                array.Add(arrayOfUshortForFloat[0]);
                                array.Add(arrayOfUshortForFloat[1]);
                            }
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }
            return array.ToArray();
        }

        #endregion

        #region Private

        #region Private : Word Signed
        /// <summary>
        /// Conversion pour le type Word Signed
        /// </summary>
        /// <param name="dataInput"></param>
        /// <returns></returns>
        private static ushort? ConvertToForWordSigned(object dataInput)
        {
            // Convertir donnée en SHORT
            if (!short.TryParse(dataInput.ToString(), out short data))
            {
                return null;
            }

            // if negative construct negative ushort
            ushort result = 0;
            if (data < 0)
            {
                result = (ushort)(65535 + data + 1);
            }
            else
            {
                if (!ushort.TryParse(dataInput.ToString(), out result)) return null;
            }

            return result;
        }
        #endregion

        #region Private : Dword signed
        private static ushort[] ConvertToForDwordSigned(object dataInput, object byteSwap)
        {
            try
            {
                if (dataInput == null)
                    return null;

                // Convertir donnée en int
                if (!int.TryParse(dataInput.ToString(), out int dataOfInput))
                    return null;

                string structureBinary = System.Convert.ToString(dataOfInput, 2);

                if (structureBinary.Length < 32)
                    structureBinary = structureBinary.PadLeft(32, '0');

                string binaryHighByte = structureBinary.Substring(0, 16);
                string binaryLowByte = structureBinary.Substring(16, 16);

                // en little-endian, inverser l'ordre des octets
                if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                {
                    structureBinary = DataTypeFormatting(binaryHighByte, binaryLowByte, "int");
                    binaryHighByte = structureBinary.Substring(0, 16);
                    binaryLowByte = structureBinary.Substring(16, 16);
                }

                if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                    SwapStrings(ref binaryHighByte, ref binaryLowByte);

                // binaire en ushort
                ushort ushortHighByte = Converters.BinaryToUshort(binaryHighByte);
                ushort ushortLowByte = Converters.BinaryToUshort(binaryLowByte);

                return new ushort[] { ushortHighByte, ushortLowByte };
            }
            catch (Exception) { }
            return null;
        }
        #endregion

        #region Private : Dword unsigned
        private static ushort[] ConvertToForDword(object dataInput, object byteSwap)
        {
            try
            {
                if (dataInput == null)
                    return null;

                if (!long.TryParse(dataInput.ToString(), out long data) || data < 0 || data > uint.MaxValue)
                    return null;

                // Décimal en binaire
                string str = Convert.ToString(data, 2);

                // appliquer un padleft si inférieur à 32 bits à la valeur binaire
                if (str.Length < 32)
                    str = str.PadLeft(32, '0');

                string binaryHighByte = str.Substring(0, 16);
                string binaryLowByte = str.Substring(16, 16);

                // en little-endian, inverser l'ordre des octets
                if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                {
                    str = DataTypeFormatting(binaryHighByte, binaryLowByte, "uint");
                    binaryHighByte = str.Substring(0, 16);
                    binaryLowByte = str.Substring(16, 16);
                }

                // swap des octets de chaque mot si demandé
                if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                    SwapStrings(ref binaryHighByte, ref binaryLowByte);

                // binaire en ushort
                ushort ushortHighByte = Converters.BinaryToUshort(binaryHighByte);
                ushort ushortLowByte = Converters.BinaryToUshort(binaryLowByte);

                return new ushort[] { ushortHighByte, ushortLowByte };
            }
            catch (Exception) { }
            return null;
        }

        #endregion

        #region Private : Float
        private static ushort[] ConvertToForFloat(object dataInput, object byteSwap)
        {
            try
            {
                if (dataInput == null)
                    return null;

                if (!float.TryParse(dataInput.ToString(), out float data))
                    return null;

                string binary = ConvertToBinaryString(data);

                // appliquer un padleft si inférieur à 32 bits
                if (binary.Length < 32)
                    binary = binary.PadLeft(32, '0');

                string highByte = binary.Substring(0, 16);
                string lowByte = binary.Substring(16, 16);

                // en little-endian, inverser l'ordre des octets
                if (byteSwap != null && ((string)byteSwap).ToLower().Contains("little-endian"))
                {
                    binary = DataTypeFormatting(highByte, lowByte, "float");
                    highByte = binary.Substring(0, 16);
                    lowByte = binary.Substring(16, 16);
                }

                if (byteSwap != null && ((string)byteSwap).Contains("swap"))
                    SwapStrings(ref highByte, ref lowByte);

                // binaire en ushort
                ushort ushortHighByte = Converters.BinaryToUshort(highByte);
                ushort ushortLowByte = Converters.BinaryToUshort(lowByte);

                return new ushort[] { ushortHighByte, ushortLowByte };
            }
            catch (Exception) { }
            return null;
        }
        #endregion

        private static string ConvertToBinaryString(float f)
        {
            char[] ConvertToBinaryString = new char[32];

            // Get Unsigned Binary Integer Conversion
            int valueBinaryFummat = BitConverter.ToInt32(BitConverter.GetBytes(f), 0);

            int intString = 0;
            int iter = 0;

            for (iter = 0; iter < 32; ++iter)
            {
                intString = valueBinaryFummat & (1 << iter);

                if (intString > 0)
                    intString = 1;

                ConvertToBinaryString[32 - iter - 1] = intString.ToString()[0];
            }

            if (ConvertToBinaryString[0] == '-')
                ConvertToBinaryString[0] = '1';

            return new string(ConvertToBinaryString);
        }

        /// <summary>
        /// Renvoi du datatype
        /// </summary>
        /// <param name="firstWord"></param>
        /// <param name="secondWord"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string DataTypeFormatting(object firstWord, object secondWord, object type)
        {
            string result;

            // octets des deux mots binaires
            byte[] bytes = HexaToByteArray(BinaryToHex((string)firstWord) + BinaryToHex((string)secondWord));

            // datatype uint
            if ((string)type == "uint")
                result = System.Convert.ToString((long)BitConverter.ToUInt32(bytes, 0), 2);
            // datatype int
            else if ((string)type == "int")
                result = System.Convert.ToString(BitConverter.ToInt32(bytes, 0), 2);
            // datatype float
            else if ((string)type == "float")
                result = ConvertToBinaryString(BitConverter.ToSingle(bytes, 0));
            else
                result = System.Convert.ToString((long)BitConverter.ToUInt32(bytes, 0), 2);

            // si inférieur à 32, compléter à gauche
            while (result.Length < 32)
                result = "0" + result;

            return result;
        }

        /// <summary>
        /// Conversion d'une chaîne ASCII en mots modbus
        /// </summary>
        /// <param name="data"></param>
        /// <param name="lenghtMax"></param>
        /// <param name="byteSwap"></param>
        /// <returns></returns>
        private static ushort[] ConvertToForString(object data, int lenghtMax, object byteSwap)
        {
            try
            {
                // Si la longueur est supèrieure à la longueur max, on tronque
                if (((string)data).Length > lenghtMax)
                    data = ((string)data).Substring(0, lenghtMax);

                List<ushort> ushortStructure = new List<ushort>();

                // convertir la chaîne en tableau d'octets
                byte[] bytes = System.Text.Encoding.ASCII.GetBytes((string)data);

                // valeur binaire de chaque octet sur 8 bits
                string[] binaryBytes = new string[bytes.Length];
                for (int index = 0; index < bytes.Length; index++)
                {
                    binaryBytes[index] = DecimalToBinary(bytes[index]);

                    while (binaryBytes[index].Length < 8)
                        binaryBytes[index] = "0" + binaryBytes[index];
                }

                // regrouper les octets deux par deux
                string[] words = new string[binaryBytes.Length / 2 + binaryBytes.Length % 2];
                int byteIndex = 0;
                for (int wordIndex = 0; wordIndex < words.Length; wordIndex++)
                {
                    string first = binaryBytes.Length > byteIndex ? binaryBytes[byteIndex] : "";
                    string second = binaryBytes.Length > byteIndex + 1 ? binaryBytes[byteIndex + 1] : "";

                    if (string.IsNullOrEmpty((string)byteSwap) || ((string)byteSwap).ToLower().Contains("big-endian"))
                        words[wordIndex] = first + second;
                    else
                        words[wordIndex] = second + first;

                    byteIndex += 2;
                }

                foreach (string word in words)
                {
                    string strBuffer = word;
                    while (strBuffer.Length < 8)
                        strBuffer = "0" + strBuffer;

                    // récupérer la valeur binaire en décimal et ajouter à la liste
                    ushortStructure.Add((ushort)BinaryToDecimal(strBuffer));
                }

                // compléter avec des registres vides jusqu'à la longueur attendue
                for (int count = words.Length; count < lenghtMax / 2 + lenghtMax % 2; count++)
                    ushortStructure.Add(0);

                return ushortStructure.ToArray();
            }
            catch (Exception) { }
            return null;
        }

        private static ushort ConvertToBinary(ushort c, object o, int bit)
        {
            bool flag;
            if ((string)o == "1")
                flag = true;
            else if ((string)o == "0")
                flag = false;
            else
                bool.TryParse((string)o, out flag);

            // récupérer la valeur décimale en binaire
            string str = DecimalToBinary(c);

            // compléter à gauche jusqu'à atteindre le bit choisi
            while (str.Length - 1 < bit)
                str = "0" + str;

            // placer dans la chaîne binaire la valeur de la donnée (dans le bit choisi)
            string tb = "";
            for (int i = 1; i <= str.Length; i++)
            {
                if (i - 1 == bit)
                    tb = (flag ? 1 : 0) + tb;
                else
                    tb = str[str.Length - i] + tb;
            }

            // récupérer la valeur du tableau en décimal
            return (ushort)BinaryToDecimal(tb);
        }

        /// <summary>
        /// Inversion des deux octets de chaque mot
        /// lors des conversions pour les datatypes (FLOAT, DWORD, INT, ...)
        /// </summary>
        /// <param name="firstWord"></param>
        /// <param name="secondWord"></param>
        private static void SwapStrings(ref string firstWord, ref string secondWord)
        {
            // Normalement firstWord et secondWord = 16 bits chacun

            // découper chaque variable en tableau de deux, le premier avec 8 bits à gauche
            // le deuxième avec les 8 bits de droite
            string[] firstWordBytes = new string[2];
            firstWordBytes[0] = firstWord.Substring(0, 8);
            firstWordBytes[1] = firstWord.Substring(8, 8);

            // Opération similaire pour la secondWord
            string[] secondWordBytes = new string[2];
            secondWordBytes[0] = secondWord.Substring(0, 8);
            secondWordBytes[1] = secondWord.Substring(8, 8);

            // inverser les deux octets de chaque variable
            firstWord = firstWordBytes[1] + firstWordBytes[0];
            secondWord = secondWordBytes[1] + secondWordBytes[0];
        }

        #endregion

        #region Valeurs bits de words modbus

        /// <summary>
        /// Convertis des valeurs bit dans le tableau de ushort.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="fullValue"></param>
        /// <param name="bit"></param>
        /// <returns></returns>
        public static ushort ConvertValuesToUShortBit(List<object> values, ushort fullValue, int bit)
        {
            ushort val = fullValue;

            for (int i = 0; i < values.Count; i++)
            {
                val = ConvertToBinary(val, values[i].ToString(), bit);
                bit++;
            }
            return val;
        }

        #endregion

        #region Reverse Conversions

        /// <summary>
        /// Convertit un binaire en ushort.
        /// </summary>
        /// <param name="bin"></param>
        /// <returns></returns>
        public static ushort BinaryToUshort(string bin)
        {
            return Convert.ToUInt16(bin, 2);
        }

        /// <summary>
        /// Convertit un binaire en short.
        /// </summary>
        /// <param name="bin"></param>
        /// <returns></returns>
        public static short BinaryToShort(string bin)
        {
            return Convert.ToInt16(bin, 2);
        }

        /// <summary>
        /// Convertit un binaire en int.
        /// </summary>
        /// <param name="bin"></param>
        /// <returns></returns>
        public static int BinaryToInt(string bin)
        {
            return Convert.ToInt32(bin, 2);
        }

        /// <summary>
        /// Convertit un binaire en décimal.
        /// </summary>
        /// <param name="bin"></param>
        /// <returns></returns>
        public static int BinaryToDecimal(string bin)
        {
            return (int)Convert.ToInt64(bin, 2);
        }

        /// <summary>
        /// Converti un string en hexa.
        /// </summary>
        /// <param name="binary"></param>
        /// <returns></returns>
        public static string BinaryToHex(string binary)
        {
            if (binary.Length % 8 != 0)
                binary = binary.PadLeft((binary.Length / 8 + 1) * 8, '0');

            StringBuilder result = new StringBuilder(binary.Length / 8 + 1);
            // Découper en octets et convertir chacun
            for (int i = 0; i < binary.Length; i += 8)
            {
                string eachByte = binary.Substring(i, 8); result.AppendFormat("{0:X2}", Convert.ToByte(eachByte, 2));
            }

            return result.ToString();
        }

        public static string ByteArrayToString(byte[] ba)
        {
            var hex = new StringBuilder(ba.Length * 2);
            byte[] bytes = ba;
            foreach (byte b in bytes)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        /// <summary>
        /// Converti un string hexa en byte.
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static byte[] HexaToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }

        /// <summary>
        /// Convertit un entier en binaire (string).
        /// </summary>
        /// <param name="Decimal"></param>
        /// <returns></returns>
        public static string DecimalToBinary(long Decimal)
        {
            string BinaryResult = "";
            long z;
            while (Decimal > 0)
            {
                z = Decimal % 2;
                BinaryResult += z;
                Decimal /= 2;
            }
            if (string.IsNullOrEmpty(BinaryResult))
                BinaryResult = "0";

            char[] char_Array_Binary = BinaryResult.ToCharArray();
            Array.Reverse(char_Array_Binary);

            BinaryResult = new string(char_Array_Binary);
            return BinaryResult;
        }

        #endregion

        #endregion
    }
}
