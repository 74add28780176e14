/*
 * Turns the hexadecimal text of a device image into typed values and back. The image stream is cut
 * into text blocks (ReadBloks and its static variants), a block into 4-character words, and each
 * word into a 16-bit number. ConvertFormat renders those numbers by a numeric format code, while
 * DeconvertFormat turns user text back into words. ConvertFormatSettings_block chains word
 * selection, parsing and formatting for one setting and collects problems in an ErrorList instead
 * of throwing. Alongside sit a CRC-16 over word lists, a block length table, a date helper and
 * binary save/load of program settings; no method keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Parser;
using System.Windows.Forms;

namespace image
{
    /// <summary>
    /// Declares no fields, so an instance only serves to reach the non-static methods; results and
    /// errors travel through return values and out or ref parameters.
    /// </summary>
    public class ImageTools
    {
        /// <summary>
        /// Picks which column of the LengthType table is read for a block type: header, CRC or
        /// marker length.
        /// </summary>
        public enum LenType { HEAD, CRC, MARKER };

        /// <summary>
        /// Parses one word as base-16 text after trimming, so " 0A" gives 10. On any conversion
        /// failure, such as a non-hex character or a value above FFFF like "10000", it returns 0
        /// and sets error to a FORMAT description. Because 0 is also a valid word, callers must
        /// test error rather than the result.
        /// </summary>
        public UInt16 str2ushort(string str, out ErrorDescription error)
        {
            // Cleared first so that a null error reliably means success.
            error = null;
            try
            {
                return Convert.ToUInt16(str.Trim(), 16);
            }
            catch
            {
                // Built only on failure; the message embeds the trimmed text, while Tag keeps the
                // text exactly as passed in.
                error = new ErrorDescription();
                error.TError = ErrorDescription.ErrorType.FORMAT;
                error.Error = String.Format(brasavel.LocalizationStringsResources.ToolsStrings.UnexpecteCharacterOfDataConversion_Format, str.Trim());
                error.Tag = str;
                return 0;
            }
        }

        /// <summary>
        /// CRC-16 with initial value 0xFFFF, reflected polynomial 0xA001 and no final XOR, over
        /// words data[start] to data[start+len-1], each word fed high byte first; it gives the same
        /// value as CRC16_1. Example: one word 0x0000 leaves 0x40BF after its high byte and 0xB001
        /// after its low byte. With len 0 the result is the initial 0xFFFF.
        /// </summary>
        public UInt16 CRC16(List<UInt16> data, int start, int len)
        {
            // A range that runs past the end of the list yields 0 instead of an exception, and 0
            // is also a possible CRC value.
            if (data.Count < start + len) return 0;
            UInt16 crc = 0xFFFF;

            for (int i = start; i < start + len; i++)
            {
                Char ch;
                UInt16 w = data[i];
                // Two passes per word: s = 0 takes bits 15-8 and s = 1 takes bits 7-0; Char only
                // carries the byte value 0-255.
                for (int s = 0; s < 2; s++)
                {
                    if (s == 0) ch = (Char)(w >> 8);
                    else ch = (Char)(w & 0xFF);
                    crc ^= ch;

                    // Eight shift steps per byte process it least significant bit first; when the
                    // bit shifted out is 1, the polynomial is XORed in.
                    for (int j = 0; j < 8; j++)
                        if ((crc & 0x0001) != 0) crc = (UInt16)((crc >> 1) ^ 0xA001);
                        else crc = (UInt16)(crc >> 1);
                }
            }

            return crc;
        }

        /// <summary>
        /// CRC16 (Modbus) слов data[offset] .. data[offset + len - 1], старший байт слова первым.
        /// </summary>
        public UInt16 CRC16_1(List<UInt16> data, int offset, int len)
        {
            // Same bounds rule as CRC16: an out-of-range request returns 0.
            if (data.Count < offset + len) return 0;
            UInt16 crc = 0xFFFF;

            for (int i = offset; i < offset + len; i++)
            {
                UInt16 w = data[i];
                for (int s = 0; s < 2; s++)
                {
                    // Selects the high byte on the first pass and the low byte on the second, so
                    // word 0x1234 is fed as 0x12, then 0x34.
                    crc ^= (s == 0) ? (UInt16)(w >> 8) : (UInt16)(w & 0xFF);

                    for (int j = 0; j < 8; j++)
                        if ((crc & 0x0001) != 0) crc = (UInt16)((crc >> 1) ^ 0xA001);
                        else crc = (UInt16)(crc >> 1);
                }
            }

            return crc;
        }

        /// <summary>
        /// Слово из текста (4 шестнадцатеричных символа); ошибка преобразования добавляется в el
        /// с подписью caption, результат тогда 0.
        /// </summary>
        public UInt16 ConverStringTouShort(string str, string caption, ref ErrorList el)
        {
            ErrorDescription ed;
            // Delegates the hex parsing; a failure yields 0 and a description that is amended and
            // collected here instead of thrown.
            UInt16 value = str2ushort(str, out ed);
            if (ed != null)
            {
                // The caption is concatenated directly before the message, with no separator added
                // here.
                ed.Error = String.Format("{0:s}{1:s}", caption, ed.Error);
                el.Add(ed);
            }
            return value;
        }

        /// <summary>
        /// Слова блока образа как строки по 4 шестнадцатеричных символа ("01F90002" -> "01F9", "0002").
        /// </summary>
        public static List<string> GetListBlokH16Number(string blok)
        {
            // Capacity is the number of whole words in the text.
            List<string> words = new List<string>(blok.Length / 4);
            // Only complete 4-character groups are taken; a trailing remainder of 1-3 characters
            // is dropped, so "01F9000" gives just "01F9". Words are not checked for being hex
            // here.
            for (int i = 0; i + 4 <= blok.Length; i += 4)
            {
                words.Add(blok.Substring(i, 4));
            }
            return words;
        }

        /// <summary>
        /// Равны ли два шестнадцатеричных значения ("00AB", " ab"); текст, который не
        /// читается как число, не равен ничему.
        /// </summary>
        public static bool IsHexValueEqual(string hex1, string hex2)
        {
            ushort v;
            // hex2 must parse on its own; HexNumber allows surrounding whitespace but no "0x"
            // prefix, and text above FFFF fails, giving false.
            return UInt16.TryParse(hex2, System.Globalization.NumberStyles.HexNumber, null, out v) && IsHexValueEqual(hex1, v);
        }

        public static bool IsHexValueEqual(string hex, ushort value)
        {
            ushort v;
            // Equality is by numeric value, so leading zeros and letter case don't matter.
            return UInt16.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out v) && v == value;
        }

        /// <summary>
        /// Значение уставки elem.valueSetting из слов блока уставок (GetListBlokH16Number):
        /// upos1/upos2 - текст слов Position и Position+1, Words_5 - пять слов даты и времени
        /// импорта/экспорта (позиции 760, 765, 770, 775, 780), VValue - значение в формате уставки.
        /// Ошибки добавляются в el, VValue тогда остается null.
        /// </summary>
        public void ConvertFormatSettings_block(in Beus b, in List<string> words, ref ValInfo elem, ref ErrorList el)
        {
            // The setting's descriptor supplies the word index plus the enumeration and format
            // codes passed to ConvertFormat.
            ValueSetting vs = elem.valueSetting;
            // Cleared first so that every early return, skipped branch and caught format error
            // leaves VValue null.
            elem.VValue = null;
            // An index outside the word list adds a warning naming the setting and position, then
            // returns; upos1, upos2 and Words_5 keep whatever they held before.
            if (vs.Position < 0 || vs.Position >= words.Count)
            {
                el.Add(new ErrorDescription(ErrorDescription.ErrorType.Warning,
                    String.Format(brasavel.LocalizationStringsResources.FileImageStrings.PositionInSettingsBlockNotFound_Format, elem.captionSettings, vs.Position)));
                return;
            }

            elem.upos1 = words[vs.Position];
            // When Position is the last word there is no second word; upos2 is then empty, and v2
            // below becomes 0 without parsing.
            elem.upos2 = vs.Position + 1 < words.Count ? words[vs.Position + 1] : string.Empty;
            // Parse failures are appended to el but don't stop the conversion; a failed word
            // simply counts as 0.
            UInt16 v = ConverStringTouShort(elem.upos1, elem.captionSettings, ref el);
            UInt16 v2 = elem.upos2 == string.Empty ? (UInt16)0 : ConverStringTouShort(elem.upos2, elem.captionSettings, ref el);
            // A fresh list is made on each call. It is filled only for the five positions below,
            // so for any other setting, formats that read Words_5 get an empty list.
            elem.Words_5 = new List<ushort>();

            try
            {
                // These five positions are read as five consecutive words starting at Position;
                // for 760 that is words 760 to 764. v2 is not used for them, and 0 is passed
                // instead.
                if (vs.Position == 760 || vs.Position == 765 || vs.Position == 770 || vs.Position == 775 || vs.Position == 780)
                {
                    // Needs words Position through Position+4. With fewer words left, nothing is
                    // formatted, no error is added and VValue stays null.
                    if (vs.Position + 4 < words.Count)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            elem.Words_5.Add(ConverStringTouShort(words[vs.Position + i], elem.captionSettings, ref el));
                        }
                        elem.VValue = ConvertFormat(in b, vs.EnumID, vs.FormatID, v, 0, elem.Words_5);
                    }
                }
                else
                {
                    // Every other position formats from v and v2, with Words_5 left empty.
                    elem.VValue = ConvertFormat(in b, vs.EnumID, vs.FormatID, v, v2, elem.Words_5);
                }
            }
            catch (ImageExeption ex)
            {
                ErrorDescription item = new ErrorDescription(ErrorDescription.ErrorType.Warning,
                    String.Format(brasavel.LocalizationStringsResources.FileImageStrings.ErrorOfSettingsFormat_Format, elem.captionSettings, vs.Position, ex.Message));
                item.Tag = new List<ushort> { v };
                el.Add(item);
            }
        }

        /// <summary>
        /// Дата и время из частей. При неверных частях: если isShowDateTimeErrorsJournalRows -
        /// 01.01.2000, иначе исключение.
        /// </summary>
        public DateTime GetFullDataTime(int year, int month, int day,
            int hour, int minute, int second, bool isShowDateTimeErrorsJournalRows = false)
        {
            // The DateTime constructor rejects impossible parts, such as month 13 or 30 February,
            // by throwing; that case is handled below.
            try
            {
                return new DateTime(year, month, day, hour, minute, second);
            }
            catch (Exception)
            {
                if (isShowDateTimeErrorsJournalRows)
                {
                    // With the flag set, invalid parts fall back to a fixed midnight on 1 January
                    // 2000, so a row can still be shown.
                    return new DateTime(2000, 1, 1, 0, 0, 0);
                }
                else
                {
                    // Without the flag, a new Exception with no message replaces the original one,
                    // so the offending part is not reported.
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// Сохраняет настройки программы в файл (BinaryFormatter).
        /// </summary>
        public void SerializeConfig(string fileName, Settings.Setting config)
        {
            // FileMode.Create truncates an existing file. BinaryFormatter needs Settings.Setting
            // and everything it references to be serializable, and any I/O or serialization
            // exception reaches the caller.
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, config);
            }
        }

        /// <summary>
        /// Читает настройки программы из файла; false, если файла нет или он не читается.
        /// </summary>
        public bool DeserializeConfig(string fileName, ref Settings.Setting config)
        {
            // A missing file returns false before any stream is opened.
            if (!File.Exists(fileName)) return false;
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // config is assigned only after deserialization and the cast both succeed, so
                    // on a false result the caller's object is untouched.
                    config = (Settings.Setting)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(fs);
                }
                return true;
            }
            catch (Exception)
            {
                // Any read, format or cast failure is reported only as false.
                return false;
            }
        }

        /// <summary>
        /// Получить длину блока
        /// </summary>
        /// <param name="type"></param>
        /// <param name="lt"></param>
        /// <returns></returns>
        public Int32 LengthType(int type, LenType lt)
        {
            // Table lookup by block type 0-5. For example, type 3 has head length 3, CRC length 1
            // and marker length 1, while type 0 has zero in every column.
            switch (lt)
            {
                case LenType.HEAD:
                    switch (type)
                    {
                        case 0: return 0;
                        case 1: return 2;
                        case 2: return 3;
                        case 3: return 3;
                        case 4: return 4;
                        case 5: return 4;
                    }
                    // A type outside 0-5 leaves the inner switch and ends at the -1 return, which
                    // marks an unknown type for every column.
                    break;

                case LenType.CRC:
                    switch (type)
                    {
                        case 0: return 0;
                        case 1: return 0;
                        case 2: return 0;
                        case 3: return 1;
                        case 4: return 0;
                        case 5: return 1;
                    }
                    break;

                case LenType.MARKER:

                    switch (type)
                    {
                        case 0: return 0;
                        case 1: return 0;
                        case 2: return 1;
                        case 3: return 1;
                        case 4: return 1;
                        case 5: return 1;
                    }
                    break;
            }
            return -1;
        }

        /***
         * Функция будет анализировать схемы 
         * 
         * **/
        public static List<string> ReadBloksOld(Stream stream)
        {
            // Reads the whole stream as ASCII text and cuts it at separators by repeated search.
            // Example: "AB:0102.0304:" yields "AB", then "0102.0304", because ':' is always
            // searched first and '.' acts as a separator only once no ':' remains.
            System.Diagnostics.Process currentProc = System.Diagnostics.Process.GetCurrentProcess();
            // The working set is divided by 1000 in long arithmetic before becoming a double, so
            // the logged figure is a whole number. These memory and time log lines, repeated in
            // the other readers, don't affect the blocks returned.
            double MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH Before GetImageString MEM: " + MemSize.ToString());
            DateTime StartTime = DateTime.Now;

            //поток конвертированных блоков
            List<string> blocks = new List<string>();

            //получаем поток.
            Byte[] data = new Byte[stream.Length];
            // Reads from the stream's current position into an array sized to the whole stream;
            // the stream is not rewound first.
            stream.Read(data, 0, (int)stream.Length);

            // ASCII decoding maps each byte to one character and turns bytes above 127 into '?'.
            var str = System.Text.Encoding.ASCII.GetString(data);
            currentProc = System.Diagnostics.Process.GetCurrentProcess();
            MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH After GetImageString TIME: " + (DateTime.Now - StartTime).ToString() + " MEM: " + MemSize.ToString());

            StartTime = DateTime.Now; 

            int index = 0;
            // Each pass removes one block plus its separator from the front of str, copying the
            // rest of the text each time.
            while (true) 
            {
                //ищем вхождение
                index = str.IndexOf(":", 0);
                
                //если вхождений больше нет - выходим со всеми блоками
                if (index == -1)
                {

                    //ищем вхождение
                    index = str.IndexOf(".", 0);

                    //если вхождений больше нет - выходим со всеми блоками
                    if (index == -1)
                    {
                        // Text left after the last separator becomes the final block unless it is
                        // empty, so a trailing separator adds nothing.
                        if (str.Length > 0)
                        {
                            blocks.Add(str);
                        }
                        break;
                    }
                }

                //получаем один блок
                string tmp = str.Substring(0, index);
                
                // Separator characters and line breaks are stripped from both ends of the block.
                // Two separators in a row still add an empty block.
                blocks.Add(tmp.Trim(".:\n\r".ToCharArray()));

                //и повторяем все сначала
                str = str.Remove(0, index+1);
            }

            currentProc = System.Diagnostics.Process.GetCurrentProcess();
            MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH Parsing strImage by Hex-block TIME: " + (DateTime.Now - StartTime).ToString() + " MEM: " + MemSize.ToString());

            return blocks;
        }

        /// <summary>
        /// Оптимизированная версия выделения блоков 
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static List<string> ReadBloksV(Stream stream)
        {
            // Reads the stream twice: once whole into str, and once byte by byte to find block
            // boundaries, whose stream offsets then index into str.
            System.Diagnostics.Process currentProc = System.Diagnostics.Process.GetCurrentProcess();
            double MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH Before GetImageString MEM: " + MemSize.ToString());
            DateTime StartTime = DateTime.Now;

            //поток конвертированных блоков
            List<string> blocks = new List<string>();

            //получаем поток.
            Byte[] data = new Byte[stream.Length];
            // ASCII decoding yields one character per byte, which is what lets stream offsets
            // found below be used as indexes into str.
            stream.Read(data, 0, (int)stream.Length);

            string str = System.Text.Encoding.ASCII.GetString(data);
            currentProc = System.Diagnostics.Process.GetCurrentProcess();
            MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH After GetImageString TIME: " + (DateTime.Now - StartTime).ToString() + " MEM: " + MemSize.ToString());

            StartTime = DateTime.Now; 
            
            List<List<long>> algorithmList = new List<List<long>>(); //db
            StringBuilder sb = new StringBuilder();

            //устанавливаем указатель на 0
            stream.Seek(0, SeekOrigin.Begin);

            //pr 88 99 10 12 12 14 : 1b с начала файла
            int firstByte;
            // Skips to the first ':' (0x3A), or to the end of the stream if there is none.
            while((firstByte = stream.ReadByte()) != 0x3A && firstByte != -1)
            {                
            }

            List<long> algItem = new List<long>();
            algItem.Add(0);
            algItem.Add(stream.Position - 1);
            algorithmList.Add(algItem);
            // The first block is all text before the first ':'.
            string tmp = str.Substring(0, System.Convert.ToInt32(stream.Position - 1));
            blocks.Add(tmp);
            // Steps back one byte so that the loop below reads this ':' again and opens the first
            // data block with it.
            stream.Seek(stream.Position - 1, SeekOrigin.Begin);

            //db 1b в конце файла - если вдруг не найдем последний блок
            long infinity = stream.Length;
            // position starts just below the first ':' and rises once per ':' found and once per
            // byte read inside a block. It therefore never passes the index of the last byte
            // actually read, and it can reach stream.Length only after ReadByte has returned -1 at
            // the end.
            long position = stream.Position - 1; // на 1 символ - двоеточие к слову Схема

            // Each pass reads one byte, and bytes between a closing '.' and the next ':' are read
            // and ignored. Example: "AB:0102.xx:0304." gives "AB", "0102" and "0304".
            for(int i=0; i<stream.Length; i++)
            {
                if(stream.ReadByte() == 0x3A)
                {
                    //"удаляем" символ из списка
                    position += 1; //db
                    algItem = new List<long>();
                    
                    //начало блока схемы - запомнили
                    long start = stream.Position;

                    //найдем теперь конец блока
                    while(stream.ReadByte() != 0x2E) //.
                    {
                        // Counts the block byte. At the end of the stream ReadByte keeps returning
                        // -1, never 0x2E, so only this counter ends the search.
                        position += 1;

                        if(!(position < infinity)) //бесконечность нужна если у нас блока схемы не будет и мы пойдем дальше по файлу
                        {
                            break;
                        }
                    }
                    // A block with no closing '.' ends the whole scan here and is not added.
                    if(!(position < infinity))
                    {
                        break;
                    }
                    long end = stream.Position - 1;
                    algItem.Add(start);
                    algItem.Add(end);
                    algorithmList.Add(algItem);
                    // start is just after the ':' and end is the '.', so neither separator is in
                    // the block; unlike ReadBloksOld, nothing is trimmed.
                    tmp = str.Substring(System.Convert.ToInt32(start), System.Convert.ToInt32(end-start));
                    blocks.Add(tmp);                    
                    // Sets the loop counter to the '.' offset before the loop's own increment; the
                    // byte reads themselves follow the stream position, not i.
                    i = System.Convert.ToInt32(end);
                }
            }

            str.Remove(0); //по идее чистка памяти, пробуем, удалим всю строку 
            str = null;

            currentProc = System.Diagnostics.Process.GetCurrentProcess();
            MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH Parsing strImage by Hex-block TIME: " + (DateTime.Now - StartTime).ToString() + " MEM: " + MemSize.ToString());

            return blocks;
        }

        /// <summary>
        /// Оптимизированная версия выделения блоков v2
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static List<string> ReadBloksV2(Stream stream)
        {
            System.Diagnostics.Process currentProc = System.Diagnostics.Process.GetCurrentProcess();
            double MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH Before GetImageString MEM: " + MemSize.ToString());
            DateTime StartTime = DateTime.Now;

            //поток конвертированных блоков
            List<string> blocks = new List<string>();

            currentProc = System.Diagnostics.Process.GetCurrentProcess();
            MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH After GetImageString TIME: " + (DateTime.Now - StartTime).ToString() + " MEM: " + MemSize.ToString());

            StartTime = DateTime.Now; 
            
            List<List<long>> algorithmList = new List<List<long>>(); //db

            //устанавливаем указатель на 0
            stream.Seek(0, SeekOrigin.Begin);

            //pr 88 99 10 12 12 14 : 1b с начала файла
            List<byte> bytetmp = new List<byte>();
            int intbyte = 0;
            // Same boundary scan as ReadBloksV, but bytes are collected as they are read instead
            // of first reading the whole stream into a string. With no ':' at all, the whole
            // stream becomes the first block.
            while((intbyte = stream.ReadByte()) != 0x3A && intbyte != -1)
            {
                bytetmp.Add((byte)intbyte);
            }

            // Decodes the collected bytes as ASCII, one character per byte, with bytes above 127
            // becoming '?'.
            string tmp = System.Text.Encoding.ASCII.GetString(bytetmp.ToArray());
            bytetmp.Clear();
            bytetmp = null;
            blocks.Add(tmp);

            List<long> algItem = new List<long>();
            algItem.Add(0);
            algItem.Add(stream.Position - 1);
            algorithmList.Add(algItem);
            // Steps back onto the ':' so that the loop below starts with it.
            stream.Seek(stream.Position - 1, SeekOrigin.Begin);

            //db 1b в конце файла - если вдруг не найдем последний блок
            long infinity = stream.Length;
            long position = stream.Position - 1; // на 1 символ - двоеточие к слову Схема

            for(int i=0; i<stream.Length; i++)
            {
                if(stream.ReadByte() == 0x3A)
                {
                    //"удаляем" символ из списка
                    position += 1; //db
                    algItem = new List<long>();
                    
                    //начало блока схемы - запомнили
                    long start = stream.Position;

                    //найдем теперь конец блока
                    bytetmp = new List<byte>();
                    // The cast turns ReadByte's end-of-stream -1 into 255, which is never 0x2E. At
                    // the end of the stream, only the position counter stops this loop, and the
                    // break below discards the unfinished block.
                    while((intbyte = (byte)stream.ReadByte()) != 0x2E) //.
                    {
                        position += 1;
                        bytetmp.Add((byte)intbyte);

                        if(!(position < infinity)) //бесконечность нужна если у нас блока схемы не будет и мы пойдем дальше по файлу
                        {
                            break;
                        }
                    }
                    if(!(position < infinity))
                    {
                        break;
                    }
                    long end = stream.Position - 1;
                    algItem.Add(start);
                    algItem.Add(end);
                    algorithmList.Add(algItem);
                    // The collected bytes exclude both the ':' and the '.'.
                    tmp = System.Text.Encoding.ASCII.GetString(bytetmp.ToArray());
                    bytetmp.Clear();
                    bytetmp = null;
                    blocks.Add(tmp);                    
                    i = System.Convert.ToInt32(end);
                }
            }

            currentProc = System.Diagnostics.Process.GetCurrentProcess();
            MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH Parsing strImage by Hex-block TIME: " + (DateTime.Now - StartTime).ToString() + " MEM: " + MemSize.ToString());

            return blocks;
        }
        
        /***
         * Функция будет анализировать схемы 
         * 
         * **/
        public List<string> ReadBloks(Stream stream)
        {
            // Takes the first block like ReadBloksV2, but reads the rest in chunks and splits it
            // with a small state machine instead of byte-by-byte reads.
            System.Diagnostics.Process currentProc = System.Diagnostics.Process.GetCurrentProcess();
            double MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH Before GetImageString MEM: " + MemSize.ToString());
            DateTime StartTime = DateTime.Now;

            //поток конвертированных блоков
            List<string> blocks = new List<string>();

            currentProc = System.Diagnostics.Process.GetCurrentProcess();
            MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH After GetImageString TIME: " + (DateTime.Now - StartTime).ToString() + " MEM: " + MemSize.ToString());

            StartTime = DateTime.Now; 
            
            List<List<long>> algorithmList = new List<List<long>>(); //db

            //устанавливаем указатель на 0
            stream.Seek(0, SeekOrigin.Begin);

            //pr 88 99 10 12 12 14 : 1b с начала файла
            List<byte> bytetmp = new List<byte>();

            #region первый блок

            int intbyte = 0;
            // Collects every byte before the first ':'; if there is none, the whole stream becomes
            // the first block.
            while((intbyte = stream.ReadByte()) != 0x3A && intbyte != -1)
            {
                //Выделили биты и добавили в список
                bytetmp.Add((byte)intbyte);
            }

            string tmp = System.Text.Encoding.ASCII.GetString(bytetmp.ToArray());
            bytetmp.Clear();
            bytetmp = null;
            blocks.Add(tmp);

            List<long> algItem = new List<long>();
            algItem.Add(0);
            algItem.Add(stream.Position - 1);
            algorithmList.Add(algItem);
            // Leaves the stream on the first ':', so the first chunk begins with it and opens the
            // first data block.
            stream.Seek(stream.Position - 1, SeekOrigin.Begin);
            #endregion

            //db 1b в конце файла - если вдруг не найдем последний блок
            long infinity = stream.Length;
            long position = stream.Position - 1; // на 1 символ - двоеточие к слову Схема
            // Chunk size, in bytes, for the reads below.
            long readChunkSize = 100000;

            // flag is true between a ':' and the next '.'. bytetmp1 gathers the bytes of the open
            // block and lives across chunks, so a block split by a chunk boundary is joined.
            bool flag = false;
            List<byte> bytetmp1 = new List<byte>();

            for(long i=0; i<stream.Length; i++)
            {
                Byte[] bytesTmp;
                if (readChunkSize > stream.Length) // если закончился файл, а блок не закончился
                {
                    // When the whole stream is shorter than one chunk, the buffer is as long as
                    // the stream. Read can fill at most the bytes after the current position, and
                    // the rest stays zero. Zero bytes are neither ':' nor '.', so they never open
                    // or close a block.
                    bytesTmp = new byte[stream.Length];
                    stream.Read(bytesTmp, 0, (int)stream.Length);

                    i += (int)stream.Length;
                }
                else
                {
                    // Otherwise each pass reads up to readChunkSize bytes from where the previous
                    // read stopped; any unfilled tail of the buffer is zero.
                    bytesTmp = new byte[readChunkSize];
                    stream.Read(bytesTmp, 0, (int)readChunkSize);

                    i += readChunkSize;
                }

                // Example: "AB:01.02.03:04." gives "AB", "01", "" and "04". "02" is dropped
                // because flag is false, and the '.' after it still emits the empty buffer.
                for (int j = 0; j < bytesTmp.Length; j++)
                {
                    // A ':' inside an open block doesn't clear the buffer and isn't itself kept,
                    // so "AB:01:02." yields "0102" after "AB".
                    if (bytesTmp[j] == 0x3A)
                    {
                        flag = true;
                    }

                    else if (bytesTmp[j] == 0x2E)
                    {
                        // Text after the last '.' is never emitted, so an unterminated final block
                        // is lost.
                        string name = System.Text.Encoding.ASCII.GetString(bytetmp1.ToArray());
                        bytetmp1.Clear();
                        blocks.Add(name);
                        flag = false;
                    }

                    else if (flag == true) bytetmp1.Add(bytesTmp[j]);
                }
            }

            currentProc = System.Diagnostics.Process.GetCurrentProcess();
            MemSize = currentProc.WorkingSet64 / 1000;
            brasavel.LoggerIC.Log.Info("ARH Parsing Image by Hex-block TIME: " + (DateTime.Now - StartTime).ToString() + " MEM: " + MemSize.ToString());

            return blocks;
        }

        public List<UInt16> str2ushorts(string str)
        {
            List<UInt16> l = new List<ushort>();

            // Only whole 4-character groups are parsed; a remainder of 1-3 characters is ignored.
            int p = str.Length / 4;

            for (int i = 0; i < p; i++)
            {
                ErrorDescription ed;
                // Failures are dropped and a bad group becomes 0, so "01F9zz00" gives 0x01F9 and
                // 0.
                l.Add(str2ushort(str.Substring(i * 4, 4), out ed));
            }

            return l;
        }

        public List<UInt16> str2ushorts(string str, string caption, ref ErrorList el)
        {
            List<UInt16> l = new List<ushort>();

            int p = str.Length / 4;
            for (int i = 0; i < p; i++)
            {
                ErrorDescription ed;
                // Same split as the overload above, but each failure is prefixed with caption and
                // appended to el. A 0 is still placed in the list, so word positions stay aligned.
                l.Add(str2ushort(str.Substring(i * 4, 4), out ed));
                if (ed != null)
                {
                    ed.Error = String.Format("{0:s}{1:s}", caption, ed.Error);
                    el.Add(ed);
                }
            }

            return l;
        }

        ///<summary>формат согласно standartimage.cs</summary> 
        public VValue ConvertFormat(in Beus b, int ie, int format, UInt16 v, UInt16 v2, List<ushort> Words_5)
        {
            // Collects text piece by piece for format 36 and holds the finished text in several
            // other formats.
            string s = "";
            const int ERRVALUE = 0xFFFE;
            // The raw value 0xFFFE short-circuits every format, including those that would
            // otherwise use v2 or Words_5, and shows "###" as a string.
            if (v == ERRVALUE) return new VValue("###", typeof(string));

            VValue res;

            switch (format)
            {
                case 0:
                    // Format 0 is the raw unsigned word.
                    res = new VValue(v, typeof(System.UInt16));
                    break;
                case 1:
                    // Formats 1-3 divide by 10, 100 and 1000 and store text, although the declared
                    // type is float. 'f' without a precision uses the current culture's default
                    // number of decimals; 1234 gives 123.4 here, 12.34 and 1.234 below.
                    res = new VValue(String.Format("{0:f}", ((float)(v / 10.0))), typeof(float));
                    break;
                case 2:
                    res = new VValue(String.Format("{0:f2}", ((float)(v / 100.0))), typeof(float));
                    break;
                case 3:
                    res = new VValue(String.Format("{0:f3}", ((float)(v / 1000.0))), typeof(float));
                    break;
                case 4:
                    // Format 4 removes an offset of 32768: 32768 shows 0, 32758 shows -10 and 0
                    // shows -32768. The stored value is an int, although the declared type is
                    // Int16.
                    res = new VValue(v - 32768, typeof(System.Int16));
                    break;
                case 5:
                    // Format 5 applies the same offset, then tenths, so 32778 gives 1.0.
                    res = new VValue(String.Format("{0:f}", (float)((v - 32768) / 10.0)), typeof(System.Single));
                    break;
                case 6:
                    // Format 6 splits minutes into hours and minutes. 125 gives 2 whole hours, and
                    // the fraction 0.0833 x 60 rounds to 5, shown as "05" between the localized
                    // hour and minute abbreviations.
                    s = String.Format("{0:D}" + brasavel.LocalizationStringsResources.ToolsStrings.HourShort + "{1:D2}" + brasavel.LocalizationStringsResources.ToolsStrings.MinuteShort, ((int)(v / 60.0)), ((int)System.Math.Round((double)(60 * ((float)(v / 60.0) - (int)(v / 60.0))))));
                    res = new VValue(s, typeof(string));
                    break;
                case 7:
                    // Format 7 applies the same split to seconds, so 75 gives 1 minute and 15
                    // seconds.
                    s = String.Format("{0:D}" + brasavel.LocalizationStringsResources.ToolsStrings.MinuteShort + "{1:D2}" + brasavel.LocalizationStringsResources.ToolsStrings.SecondShort, ((int)(v / 60.0)), ((int)System.Math.Round((double)(60 * ((float)(v / 60.0) - (int)(v / 60.0))))));
                    res = new VValue(s, typeof(string));
                    break;
                case 8:
                    int dDay = 0;
                    // Format 8 packs a date in decimal as month x 100 + day. 1231 gives month 12
                    // and day 31, shown as "31.12".
                    int dMonth = System.Math.DivRem((int)v, 100, out dDay);

                    // 0 passes and shows "00.00", while 1301, month 13, throws ImageExeption.
                    if (dMonth > 12 || dMonth < 0 || dDay > 31 || dDay < 0)
                        throw new ImageExeption(brasavel.LocalizationStringsResources.ToolsStrings.IncorrectDateTimeFormat);

                    s = string.Format("{0:D2}.{1:D2}", dDay, dMonth);
                    res = new VValue(s, typeof(string));
                    break;
                case 9:
                    int dMinute = 0;
                    // Format 9 packs time the same way, as hour x 100 + minute. 1405 shows
                    // "14:05", and hours above 23 or minutes above 59 throw.
                    int dHour = System.Math.DivRem((int)v, 100, out dMinute);

                    if (dHour > 23 || dHour < 0 || dMinute > 59 || dMinute < 0)
                        throw new ImageExeption(brasavel.LocalizationStringsResources.ToolsStrings.IncorrectDateTimeFormat);

                    s = string.Format("{0:D2}:{1:D2}", dHour, dMinute);
                    res = new VValue(s, typeof(string));
                    break;
                case 10:
                    // Format 10 shows four uppercase hex digits and a trailing 'h', so 505 shows
                    // "01F9h".
                    s = String.Format("{0:X4}h", (int)v);
                    res = new VValue(s, typeof(string));
                    break;
                case 11:
                    // Format 11 looks the raw value up in enumeration ie of b. A missing entry
                    // throws ImageExeption, which ConvertFormatSettings_block turns into a
                    // warning.
                    ValueEnum ve = b.FindEnum(ie, v);
                    if (ve == null) throw new ImageExeption(String.Format(brasavel.LocalizationStringsResources.ToolsStrings.RecordInEnumerationsOfConfigurationNotFound));
                    s = String.Format("{0:s}", ve.Name);
                    res = new VValue(s, typeof(string));
                    break;
                case 13:
                    // Format 13 reinterprets the word as signed, so 65535 shows -1.
                    res = new VValue((System.Int16)v, typeof(System.Int16));
                    break;
                case 14:
                    // Formats 14-16 reinterpret the word as signed and scale it to a float value,
                    // not text. 65526 is -10, which gives -1.0 here.
                    float fl14 = (float)((System.Int16)v / 10.0);
                    res = new VValue(fl14, typeof(System.Single));
                    break;
                case 15:
                    float fl15 = (float)((System.Int16)v / 100.0);
                    res = new VValue(fl15, typeof(System.Single));
                    break;
                case 16:
                    float fl16 = (float)((System.Int16)v / 1000.0);
                    res = new VValue(fl16, typeof(System.Single));
                    break;
                case 17:
                    // Format 17 takes the year from the low byte of v, whose high byte is ignored,
                    // and the month and day from the high and low bytes of v2. v 0x0018 and v2
                    // 0x0C1F give "31.12.24".
                    short sYear17 = (short)(v & 0xFF);
                    short sMonth17 = (short)((v2 & 0xFF00) >> 8);
                    short sDay17 = (short)(v2 & 0x00FF);

                    //проверка на правильность формата даты
                    if (sMonth17 > 12 || sMonth17 < 0 || sDay17 > 31 || sDay17 < 0)
                        throw new ImageExeption(brasavel.LocalizationStringsResources.ToolsStrings.IncorrectDateTimeFormat);

                    s = String.Format("{0:D2}.{1:D2}.{2:D2}", sDay17, sMonth17, sYear17);
                    res = new VValue(s, typeof(string));
                    break;
                case 18:
                    // Format 18 uses the same byte layout for hour, minute and second, so v 0x000E
                    // and v2 0x0510 give "14:05:16". The check lets 24 hours and 60 minutes or
                    // seconds through.
                    short sHour18 = (short)(v & 0xFF);
                    short sMinute18 = (short)((v2 & 0xFF00) >> 8);
                    short sSecond18 = (short)(v2 & 0x00FF);

                    //проверка на правильность формата времени
                    if (sHour18 > 24 || sHour18 < 0 || sMinute18 > 60 || sMinute18 < 0 || sSecond18 > 60 || sSecond18 < 0)
                        throw new ImageExeption(brasavel.LocalizationStringsResources.ToolsStrings.IncorrectDateTimeFormat);

                    s = String.Format("{0:D2}:{1:D2}:{2:D2}", sHour18, sMinute18, sSecond18);
                    res = new VValue(s, typeof(string));
                    break;
                case 19:
                    byte[] vv = BitConverter.GetBytes(v);
                    byte[] vv2 = BitConverter.GetBytes(v2);

                    StringBuilder sbIp = new StringBuilder();

                    sbIp.Append(vv[1].ToString()).Append(".");
                    sbIp.Append(vv[0].ToString()).Append(".");
                    sbIp.Append(vv2[1].ToString()).Append(".");
                    sbIp.Append(vv2[0].ToString());

                    res = new VValue(sbIp.ToString(), typeof(string));
                    break;
                case 20:
                    // Format 20 shows two characters per word of Words_5 through GetSymbol, high
                    // byte first. Five words give up to ten characters, and an empty list gives an
                    // empty string.
                    StringBuilder sbChars10 = new StringBuilder();
                    for (int i = 0; i < Words_5.Count; i++)
                    {
                        byte[] vvv = BitConverter.GetBytes(Words_5[i]);
                        sbChars10.Append(GetSymbol(vvv[1]));
                        sbChars10.Append(GetSymbol(vvv[0]));
                    }
                    res = new VValue(sbChars10.ToString(), typeof(string));
                    break;
                case 21:
                    // Format 21 takes v as the high half of a 32-bit number, so v 1 and v2 2 give
                    // 65538.
                    uint number = ((uint)v << 16) + v2;
                    res = new VValue(number, typeof(System.UInt32));
                    break;
                case 22:
                    // Format 22 shows four characters from v, then v2, high bytes first, with
                    // outer spaces trimmed.
                    List<ushort> UnList = new List<ushort>();
                    UnList.Add(v);
                    UnList.Add(v2);
                    StringBuilder sb22 = new StringBuilder();
                    for (int i = 0; i < UnList.Count; i++)
                    {
                        byte[] vvv = BitConverter.GetBytes(UnList[i]);
                        sb22.Append(GetSymbol(vvv[1]));
                        sb22.Append(GetSymbol(vvv[0]));
                    }
                    res = new VValue(sb22.ToString().Trim(), typeof(string));
                    break;
                case 23:
                    // Format 23 shows the two bytes of v as decimal numbers, high first, so 0x0A05
                    // shows "10 / 5".
                    byte[] dwValue = BitConverter.GetBytes(v);

                    ushort a1 = Convert.ToUInt16(dwValue[1]);
                    ushort a2 = Convert.ToUInt16(dwValue[0]);

                    String dwResult = a1.ToString() + " / " + a2.ToString();

                    res = new VValue(dwResult, typeof(string));
                    break;
                case 24:
                    // Format 24 shows three words as four decimal digits each, regrouped in pairs.
                    // 1635, 3255 and 1839 give "16.35.32 55.18.39", with a space instead of a dot
                    // between the third and fourth pair. A word above 9999 has five digits, and
                    // only its first four are used.
                    String mac1 = Words_5[0].ToString("D4");
                    String mac2 = Words_5[1].ToString("D4");
                    String mac3 = Words_5[2].ToString("D4");

                    StringBuilder macresult = new StringBuilder();

                    macresult.Append(mac1.Substring(0,2)).Append(".");
                    macresult.Append(mac1.Substring(2, 2)).Append(".");
                    macresult.Append(mac2.Substring(0, 2)).Append(" ");

                    macresult.Append(mac2.Substring(2, 2)).Append(".");
                    macresult.Append(mac3.Substring(0, 2)).Append(".");
                    macresult.Append(mac3.Substring(2, 2));

                    res = new VValue(macresult.ToString(), typeof(string));
                    break;
                case 25:
                    String sub_mac1 = v.ToString("D4");
                    String sub_mac2 = v2.ToString("D4");

                    StringBuilder sub_macresult = new StringBuilder();

                    sub_macresult.Append(sub_mac1.Substring(0, 2)).Append(".");
                    sub_macresult.Append(sub_mac1.Substring(2, 2)).Append(".");
                    sub_macresult.Append(sub_mac2.Substring(0, 2)).Append(".");
                    sub_macresult.Append(sub_mac2.Substring(2, 2));

                    res = new VValue(sub_macresult, typeof(string));
                    break;
                case 26:
                    // Format 26 repeats format 20's character rendering over Words_5.
                    StringBuilder sbChars26 = new StringBuilder();
                    for (int i = 0; i < Words_5.Count; i++)
                    {
                        byte[] vvv = BitConverter.GetBytes(Words_5[i]);
                        sbChars26.Append(GetSymbol(vvv[1]));
                        sbChars26.Append(GetSymbol(vvv[0]));
                    }
                    res = new VValue(sbChars26.ToString(), typeof(string));
                    break;
                case 27:
                    // Format 27 does the same again. Formats 20, 26 and 27 differ only in how many
                    // characters DeconvertFormat packs.
                    StringBuilder sbChars27 = new StringBuilder();
                    for (int i = 0; i < Words_5.Count; i++)
                    {
                        byte[] vvv1 = BitConverter.GetBytes(Words_5[i]);
                        sbChars27.Append(GetSymbol(vvv1[1]));
                        sbChars27.Append(GetSymbol(vvv1[0]));
                    }
                    res = new VValue(sbChars27.ToString(), typeof(string));
                    break;
                case 28:
                    // Format 28 shows binary text padded on the left to 16 digits, so 5 shows
                    // "0000000000000101".
                    String binstringv = System.Convert.ToString((int)v, 2);
                    for (; binstringv.Length < 16; binstringv = binstringv.Insert(0, "0")) ;
                    res = new VValue(binstringv, typeof(string));
                    break;
                case 29:
                    // Format 29 is the same 32-bit join as format 21.
                    uint uArchive = ((uint)v << 16) + v2;
                    res = new VValue(uArchive, typeof(System.UInt32));
                    break;
                case 30:
                    // Formats 30-32 join v and v2 into 32 bits the same way and scale by 10, 100
                    // or 1000. v 1 and v2 0 give 65536, so format 30 shows 6553.6.
                    uint uArchive1 = ((uint)v << 16) + v2;
                    res = new VValue((float)(uArchive1 / 10.0), typeof(System.Single));
                    break;
                case 31:
                    uint uArchive2 = ((uint)v << 16) + v2;
                    res = new VValue((float)(uArchive2 / 100.0), typeof(System.Single));
                    break;
                case 32:
                    uint uArchive3 = ((uint)v << 16) + v2;
                    res = new VValue((float)(uArchive3 / 1000.0), typeof(System.Single));
                    break;
                case 33:
                    // Format 33 is in ten-thousandths, so 12345 gives 1.2345.
                    res = new VValue((float)(v / 10000.0), typeof(System.Single));
                    break;
                case 34:
                    // Format 34 takes the year from the low byte of v, printed in decimal after
                    // "20", and the month and day from the high and low bytes of v2. v 0x0018 and
                    // v2 0x0C1F give "2024.12.31", and nothing is validated.
                    byte[] bvDate = BitConverter.GetBytes(v);
                    byte[] bvDate2 = BitConverter.GetBytes(v2);

                    string year = "20" + bvDate[0].ToString("D2");
                    string mouth = bvDate2[1].ToString("D2");
                    string day = bvDate2[0].ToString("D2");

                    res = new VValue(year + "." + mouth + "." + day, typeof(System.String));
                    break;
                case 35:
                    // Format 35 uses the same layout for hour, minute and second, also without
                    // validation.
                    byte[] bvTime = BitConverter.GetBytes(v);
                    byte[] bvTime2 = BitConverter.GetBytes(v2);

                    string hour = bvTime[0].ToString("D2");
                    string minute = bvTime2[1].ToString("D2");
                    string second = bvTime2[0].ToString("D2");

                    res = new VValue(hour + ":" + minute + ":" + second, typeof(System.String));
                    break;
                case 36:
                    // Format 36 looks up in enumeration ie each element that
                    // StandartImage.UshortToBin returns for v. A found name is added with a
                    // trailing '-', and an unfound one adds only '#'.
                    ushort[] v36 = StandartImage.UshortToBin(v);
                    for (int i = 0; i < v36.Length; i++)
                    {
                        ValueEnum ve36 = b.FindEnum(ie, v36[i]);
                        if (ve36 != null)
                            s += ve36.Name + "-"; //"FIFO-EF-Port1-Port2-"
                        else
                            s += "#"; //"FIFO-EF-"
                    }
                    res = new VValue(s, typeof(string));
                    break;
                case 37:
                    // Format 37 is the same signed reading as format 13.
                    res = new VValue((short)v, typeof(System.Int16));
                    break;
                case 38:
                    // Format 38 shows four characters in the controller's compact alphabet, high
                    // bytes first, trimmed.
                    List<ushort> List = new List<ushort>();
                    List.Add(v);
                    List.Add(v2);
                    StringBuilder sb38 = new StringBuilder();
                    for (int i = 0; i < List.Count; i++)
                    {
                        byte[] vv38 = BitConverter.GetBytes(List[i]);
                        sb38.Append(GetSymbolFromControllertoASCII_38(vv38[1]));
                        sb38.Append(GetSymbolFromControllertoASCII_38(vv38[0]));
                    }
                    res = new VValue(sb38.ToString().Trim(), typeof(string));
                    break;
                case 41:
                    // Formats 41 and 42 are signed tenths and hundredths stored as text with one
                    // or two decimals. 65526 gives "-1.0", using the current culture's separator.
                    float fl41 = (float)((System.Int16)v / 10.0);
                    res = new VValue(String.Format("{0:f1}", fl41), typeof(float));
                    break;
                case 42:
                    float fl42 = (float)((System.Int16)v / 100.0);
                    res = new VValue(String.Format("{0:f2}", fl42), typeof(float));
                    break;
                // Any other code, including 12, 39 and 40, throws ImageExeption.
                default:
                    throw new ImageExeption(String.Format(brasavel.LocalizationStringsResources.ToolsStrings.RecordFormatNotRecognized_Format, format));
            }

            return res;
        }

        ///<summary>формат согласно standartimage.cs</summary> 
        public List<UInt16> DeconvertFormat(Beus b, int enumID, int format, int position, string inputValueString) //                                          отсылаемое значение пользователем
        {
            // Holds the words to store, most significant first where a value spans two. An empty
            // list means the TryParse-based formats (0-5, 10, 13-16, 33, 37) rejected the text,
            // format 11 found no matching name, or the format is 38. The other formats throw on
            // malformed text.
            List<UInt16> res = new List<UInt16>();

            switch (format)
            {
                case 0:
                    UInt16 inputUInt16 = 0;

                    // Format 0 uses the current culture's integer rules.
                    if (UInt16.TryParse(inputValueString, out inputUInt16))
                    {
                        res.Add(inputUInt16);
                    }
                    return res;

                case 1:
                    float inputSingle = 0;

                    if (Single.TryParse(inputValueString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out inputSingle))
                    {
                        // Formats 1-3 undo the display scaling, so "12.3" times 10 becomes 123.
                        // Convert.ToUInt16 rounds a fractional product to the nearest integer and
                        // throws OverflowException for negatives or values above 65535.
                        inputSingle *= 10;
                        res.Add(Convert.ToUInt16(inputSingle));
                    }
                    return res;

                case 2:
                    float inputSingle2 = 0;

                    if (Single.TryParse(inputValueString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out inputSingle2))
                    {
                        inputSingle2 *= 100;
                        res.Add(Convert.ToUInt16(inputSingle2));
                    }
                    return res;

                case 3:
                    float inputSingle3 = 0;

                    if (Single.TryParse(inputValueString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out inputSingle3))
                    {
                        inputSingle3 *= 1000;
                        res.Add(Convert.ToUInt16(inputSingle3));
                    }
                    return res;

                case 4:
                    int inputInt32 = 0;

                    if (Int32.TryParse(inputValueString, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out inputInt32))
                    {
                        // Format 4 adds the 32768 offset back, so -10 becomes 32758. Text outside
                        // -32768 to 32767 ends in OverflowException.
                        res.Add(Convert.ToUInt16(inputInt32 + 32768));
                    }

                    return res;

                case 5:
                    float inputSingle5 = 0; //8.9

                    if (Single.TryParse(inputValueString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out inputSingle5))
                    {
                        // Format 5 turns "-1.0" into -10 + 32768 = 32758.
                        res.Add(Convert.ToUInt16((inputSingle5 * 10) + 32768));
                    }
                    return res;

                case 6:
                    string[] pvHourAndMinute = inputValueString.Replace("мин", "").Split('ч');
                    double totalMinutes = Convert.ToDouble(pvHourAndMinute[0]) * 60 + Convert.ToDouble(pvHourAndMinute[1]);
                    res.Add(Convert.ToUInt16(totalMinutes));
                    return res;

                case 7:
                    // Format 7 drops 'с' from "1мин15с" and turns "мин" into '.', giving "1.15",
                    // then 1 x 60 + 15 = 75 seconds.
                    string[] pvMinuteAndSecond = inputValueString.Replace("с", "").Replace("мин", ".").Split('.');
                    int totalSeconds = Convert.ToInt16(pvMinuteAndSecond[0]) * 60 + Convert.ToInt16(pvMinuteAndSecond[1]);
                    res.Add(Convert.ToUInt16(totalSeconds));
                    return res;

                case 8:
                    string[] dateParts = inputValueString.Split('.');
                    // Format 8 repacks "day.month", so "31.12" becomes 12 x 100 + 31 = 1231.
                    int packedDate = (Convert.ToInt16(dateParts[1]) * 100) + Convert.ToInt16(dateParts[0]);
                    res.Add(Convert.ToUInt16(packedDate));
                    return res;

                case 9:
                    string[] timeParts = inputValueString.Split(':');
                    // Format 9 turns "14:05" into 14 x 100 + 5 = 1405.
                    int packedTime = (Convert.ToInt16(timeParts[0]) * 100) + Convert.ToInt16(timeParts[1]);
                    res.Add(Convert.ToUInt16(packedTime));
                    return res;

                case 10:
                    // Format 10 drops the 'h' suffix and parses hex with invariant rules, so
                    // "01F9h" gives 505.
                    string hexstring = inputValueString.Replace("h", "");
                    ushort hexul = 0;

                    if (ushort.TryParse(hexstring, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out hexul))
                    {
                        res.Add(hexul);
                    }

                    return res;

                case 11:
                    ValueEnum valueEnum = new ValueEnum();

                    // Format 11 searches the enumeration whose Index equals enumID for a value
                    // with the same trimmed name and stores that value's Index. Every matching
                    // name adds one word, and no match leaves the list empty.
                    foreach (EnumItem en in b.Enums)
                    {
                        if (en.Index == enumID)
                        {
                            foreach (ValueEnum ve in en.Values)
                            {
                                if (ve.Name.Trim() == inputValueString.Trim())
                                {
                                    valueEnum = ve;
                                    res.Add(Convert.ToUInt16(valueEnum.Index));
                                }
                            }
                        }
                    }
                    return res;

                case 13:
                    UInt16 inputUInt13 = 0;

                    // Format 13 is parsed as an unsigned number.
                    if (UInt16.TryParse(inputValueString, out inputUInt13))
                    {
                        res.Add(inputUInt13);
                    }
                    return res;

                case 14:
                    float inputSingle14 = 0;

                    // Formats 14-16 scale the same way as formats 1-3.
                    if (Single.TryParse(inputValueString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out inputSingle14))
                    {
                        inputSingle14 *= 10;
                        res.Add(Convert.ToUInt16(inputSingle14));
                    }
                    return res;

                case 15:
                    float inputSingle15 = 0;

                    if (Single.TryParse(inputValueString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out inputSingle15))
                    {
                        inputSingle15 *= 100;
                        res.Add(Convert.ToUInt16(inputSingle15));
                    }
                    return res;

                case 16:
                    float inputSingle16 = 0;

                    if (Single.TryParse(inputValueString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out inputSingle16))
                    {
                        inputSingle16 *= 1000;
                        res.Add(Convert.ToUInt16(inputSingle16));
                    }
                    return res;

                case 17:
                    string[] arUIntv3 = inputValueString.Split('.');

                    // Format 17 inverts the display "day.month.year", so "31.12.24" gives 24, then
                    // (12 << 8) | 31 = 0x0C1F.
                    int numbArUIntv3 = System.Convert.ToInt32(arUIntv3[2]);
                    int numbArUIntv3_1 = (System.Convert.ToInt32(arUIntv3[1]) << 8) | System.Convert.ToInt32(arUIntv3[0]);

                    res.Add(Convert.ToUInt16(numbArUIntv3));
                    res.Add(Convert.ToUInt16(numbArUIntv3_1));

                    return res;

                case 18:
                    string[] arUIntv4 = inputValueString.Split(':');

                    // Format 18 turns "14:05:16" into 14, then (5 << 8) | 16 = 0x0510.
                    int numbArUIntv4 = System.Convert.ToInt32(arUIntv4[0]);
                    int numbArUIntv4_1 = (System.Convert.ToInt32(arUIntv4[1]) << 8) | System.Convert.ToInt32(arUIntv4[2]);

                    res.Add(Convert.ToUInt16(numbArUIntv4));
                    res.Add(Convert.ToUInt16(numbArUIntv4_1));

                    return res;

                case 19:
                    string[] arIp = inputValueString.Split('.');

                    string numIpv4 = Convert.ToUInt16(arIp[0]).ToString("X2") + Convert.ToUInt16(arIp[1]).ToString("X2");
                    string numINext = Convert.ToUInt16(arIp[2]).ToString("X2") + Convert.ToUInt16(arIp[3]).ToString("X2");

                    res.Add(Convert.ToUInt16(numIpv4, 16));
                    res.Add(Convert.ToUInt16(numINext, 16));

                    return res;

                case 20:
                    // Format 20 takes exactly the first ten characters, encodes each to one
                    // Windows-1251 byte and pairs them high byte first, so "AB" becomes 0x4142.
                    // Text shorter than ten characters makes Substring throw.
                    byte[] bytevalue = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(0, 1));
                    byte[] bytevalue1 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(1, 1));
                    byte[] bytevalue2 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(2, 1));
                    byte[] bytevalue3 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(3, 1));
                    byte[] bytevalue4 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(4, 1));
                    byte[] bytevalue5 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(5, 1));
                    byte[] bytevalue6 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(6, 1));
                    byte[] bytevalue7 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(7, 1));
                    byte[] bytevalue8 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(8, 1));
                    byte[] bytevalue9 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(9, 1));

                    string hexvalue = bytevalue[0].ToString("X2") + bytevalue1[0].ToString("X2");
                    string hexvalue1 = bytevalue2[0].ToString("X2") + bytevalue3[0].ToString("X2");
                    string hexvalue2 = bytevalue4[0].ToString("X2") + bytevalue5[0].ToString("X2");
                    string hexvalue3 = bytevalue6[0].ToString("X2") + bytevalue7[0].ToString("X2");
                    string hexvalue4 = bytevalue8[0].ToString("X2") + bytevalue9[0].ToString("X2");

                    res.Add(Convert.ToUInt16(hexvalue, 16));
                    res.Add(Convert.ToUInt16(hexvalue1, 16));
                    res.Add(Convert.ToUInt16(hexvalue2, 16));
                    res.Add(Convert.ToUInt16(hexvalue3, 16));
                    res.Add(Convert.ToUInt16(hexvalue4, 16));

                    return res;

                case 21:
                    // Format 21 splits a 32-bit number. On a little-endian machine 65538 has bytes
                    // 02 00 01 00, so the low half is 2 and the high half is 1. The high half is
                    // added first, matching ConvertFormat.
                    byte[] arBytev1 = BitConverter.GetBytes(Convert.ToUInt32(inputValueString));
                    byte[] arBytev2 = new byte[] { arBytev1[0], arBytev1[1] };
                    ushort arv2 = BitConverter.ToUInt16(arBytev2, 0);
                    byte[] arBytev3 = new byte[] { arBytev1[2], arBytev1[3] };
                    ushort arv3 = BitConverter.ToUInt16(arBytev3, 0);

                    res.Add(arv3);
                    res.Add(arv2);

                    return res;

                case 22:
                    // Format 22 packs the first four characters into two words, the same way as
                    // format 20.
                    byte[] WbyteValue = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(0, 1));
                    byte[] WbyteValue1 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(1, 1));
                    byte[] WbyteValue2 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(2, 1));
                    byte[] WbyteValue3 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(3, 1));

                    string WvalueHex = WbyteValue[0].ToString("X2") + WbyteValue1[0].ToString("X2");
                    string WvalueHex2 = WbyteValue2[0].ToString("X2") + WbyteValue3[0].ToString("X2");

                    res.Add(Convert.ToUInt16(WvalueHex, 16));
                    res.Add(Convert.ToUInt16(WvalueHex2, 16));

                    return res;

                case 23:
                    //38400 / 1200
                    String[] dwInput = inputValueString.Split('/');
                    // Format 23 joins the two numbers as hex digits, so "10 / 5" gives "0A05",
                    // which is 0x0A05.
                    String dwRes =
                         Convert.ToUInt16(dwInput[0].Trim()).ToString("X2") +
                         Convert.ToUInt16(dwInput[1].Trim()).ToString("X2");

                    ushort dw = UInt16.Parse(dwRes, System.Globalization.NumberStyles.HexNumber);

                    res.Add(dw);
                    return res;

                case 24:
                    //16.35.32 55.18.39
                    String[] mac = inputValueString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    //16.35.32
                    String[] mac1 = mac[0].Split('.');
                    //55.18.39
                    String[] mac2 = mac[1].Split('.');

                    //1635
                    ushort iMac = Convert.ToUInt16(mac1[0] + mac1[1]);
                    //3255
                    ushort iMac2 = Convert.ToUInt16(mac1[2] + mac2[0]);
                    //1839
                    ushort iMac3 = Convert.ToUInt16(mac2[1] + mac2[2]);

                    // The pairs are joined as decimal text, so leading zeros vanish. "01.02.03
                    // 04.05.06" gives 102, 304 and 506, and format 24's four-digit padding shows
                    // them again as "01.02" and so on.
                    res.Add(iMac);
                    res.Add(iMac2);
                    res.Add(iMac3);

                    return res;

                case 25:
                    //84.16.81.90
                    String[] sub_mac = inputValueString.Split('.');

                    //8416
                    ushort sub_iMac = Convert.ToUInt16(sub_mac[0] + sub_mac[1]);
                    //8190
                    ushort sub_iMac2 = Convert.ToUInt16(sub_mac[2] + sub_mac[3]);

                    res.Add(sub_iMac);
                    res.Add(sub_iMac2);

                    return res;

                case 26:
                    // Format 26 packs the first eight characters into four words, like format 20.
                    byte[] WStbyteValue = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(0, 1));
                    byte[] WStbyteValue1 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(1, 1));
                    byte[] WStbyteValue2 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(2, 1));
                    byte[] WStbyteValue3 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(3, 1));
                    byte[] WStbyteValue4 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(4, 1));
                    byte[] WStbyteValue5 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(5, 1));
                    byte[] WStbyteValue6 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(6, 1));
                    byte[] WStbyteValue7 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(7, 1));

                    string WStvalueHex = WStbyteValue[0].ToString("X2") + WStbyteValue1[0].ToString("X2");
                    string WStvalueHex2 = WStbyteValue2[0].ToString("X2") + WStbyteValue3[0].ToString("X2");
                    string WStvalueHex3 = WStbyteValue4[0].ToString("X2") + WStbyteValue5[0].ToString("X2");
                    string WStvalueHex4 = WStbyteValue6[0].ToString("X2") + WStbyteValue7[0].ToString("X2");

                    res.Add(Convert.ToUInt16(WStvalueHex, 16));
                    res.Add(Convert.ToUInt16(WStvalueHex2, 16));
                    res.Add(Convert.ToUInt16(WStvalueHex3, 16));
                    res.Add(Convert.ToUInt16(WStvalueHex4, 16));
                    return res;

                case 27:
                    // Format 27 packs the first six characters into three words.
                    byte[] WSbyteValue = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(0, 1));
                    byte[] WSbyteValue1 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(1, 1));
                    byte[] WSbyteValue2 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(2, 1));
                    byte[] WSbyteValue3 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(3, 1));
                    byte[] WSbyteValue4 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(4, 1));
                    byte[] WSbyteValue5 = Encoding.GetEncoding(1251).GetBytes(inputValueString.Substring(5, 1));

                    string WSvalueHex = WSbyteValue[0].ToString("X2") + WSbyteValue1[0].ToString("X2");
                    string WSvalueHex2 = WSbyteValue2[0].ToString("X2") + WSbyteValue3[0].ToString("X2");
                    string WSvalueHex3 = WSbyteValue4[0].ToString("X2") + WSbyteValue5[0].ToString("X2");

                    res.Add(Convert.ToUInt16(WSvalueHex, 16));
                    res.Add(Convert.ToUInt16(WSvalueHex2, 16));
                    res.Add(Convert.ToUInt16(WSvalueHex3, 16));
                    return res;

                case 28:
                    // Format 28 reads binary text, so "101" gives 5; more than 16 significant
                    // digits overflow.
                    ushort aa = Convert.ToUInt16(inputValueString, 2);
                    res.Add(aa);

                    return res;

                case 29:
                    // Format 29 splits a 32-bit number like format 21, high half first.
                    byte[] uArchive = BitConverter.GetBytes(Convert.ToUInt32(inputValueString));
                    byte[] uArchive1 = new byte[] { uArchive[0], uArchive[1] };
                    ushort uArchive2 = BitConverter.ToUInt16(uArchive1, 0);
                    byte[] uArchive3 = new byte[] { uArchive[2], uArchive[3] };
                    ushort uArchive4 = BitConverter.ToUInt16(uArchive3, 0);

                    res.Add(uArchive4);
                    res.Add(uArchive2);

                    return res;

                case 30:
                    // Formats 30-32 multiply by 10, 100 or 1000 before splitting, so "6553.6"
                    // becomes 65536, stored as 1 and 0. Convert.ToUInt32 rounds the product to the
                    // nearest integer.
                    uint uArchive5 = Convert.ToUInt32(Convert.ToDouble(inputValueString) * 10);
                    byte[] uArchive10 = BitConverter.GetBytes(uArchive5);
                    byte[] uArchive11 = new byte[] { uArchive10[0], uArchive10[1] };
                    ushort uArchive12 = BitConverter.ToUInt16(uArchive11, 0);
                    byte[] uArchive13 = new byte[] { uArchive10[2], uArchive10[3] };
                    ushort uArchive14 = BitConverter.ToUInt16(uArchive13, 0);
                    res.Add(uArchive14);
                    res.Add(uArchive12);
                    return res;

                case 31:
                    uint uArchive6 = Convert.ToUInt32(Convert.ToDouble(inputValueString) * 100);
                    byte[] uArchive7 = BitConverter.GetBytes(uArchive6);
                    byte[] uArchive8 = new byte[] { uArchive7[0], uArchive7[1] };
                    ushort uArchive15 = BitConverter.ToUInt16(uArchive8, 0);
                    byte[] uArchive16 = new byte[] { uArchive7[2], uArchive7[3] };
                    ushort uArchive17 = BitConverter.ToUInt16(uArchive16, 0);
                    res.Add(uArchive17);
                    res.Add(uArchive15);
                    return res;

                case 32:
                    uint uArchive9 = Convert.ToUInt32(Convert.ToDouble(inputValueString) * 1000);
                    byte[] uArchive18 = BitConverter.GetBytes(uArchive9);
                    byte[] uArchive19 = new byte[] { uArchive18[0], uArchive18[1] };
                    ushort uArchive20 = BitConverter.ToUInt16(uArchive19, 0);
                    byte[] uArchive21 = new byte[] { uArchive18[2], uArchive18[3] };
                    ushort uArchive22 = BitConverter.ToUInt16(uArchive21, 0);
                    res.Add(uArchive22);
                    res.Add(uArchive20);
                    return res;

                case 33:
                    float inputSingle33 = 0;

                    // Format 33 multiplies "1.2345" by 10000, which rounds to 12345.
                    if (Single.TryParse(inputValueString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out inputSingle33))
                    {
                        inputSingle33 *= 10000;
                        res.Add(Convert.ToUInt16(inputSingle33));
                    }
                    return res;

                case 34:
                    string[] date123 = inputValueString.Split(".".ToCharArray());
                    // Format 34 keeps the last two digits of a four-digit year and stores year,
                    // month and day as bytes by going through two-digit hex text. "2024.12.31"
                    // gives 24 and 0x0C1F, the layout that format 34 displays.
                    string year123 = Convert.ToUInt16(date123[0].Substring(2, 2)).ToString("X2");
                    string month123 = Convert.ToUInt16(date123[1]).ToString("X2") + Convert.ToUInt16(date123[2]).ToString("X2");
                    UInt16 year_16_123 = Convert.ToUInt16(year123, 16);
                    UInt16 month_16 = Convert.ToUInt16(month123, 16);
                    res.Add(year_16_123);
                    res.Add(month_16);

                    return res;

                case 35:
                    string[] date122 = inputValueString.Split(":".ToCharArray());
                    // Format 35 sends the hour through unpadded hex text and back, so it stays 14
                    // for "14:05:16", and minute and second pack as 0x0510.
                    string hour = Convert.ToString(Convert.ToUInt16(date122[0]), 16);
                    string minute_second = Convert.ToUInt16(date122[1]).ToString("X2") + Convert.ToUInt16(date122[2]).ToString("X2");
                    UInt16 hour_16 = Convert.ToUInt16(hour, 16);
                    UInt16 minute_second_16 = Convert.ToUInt16(minute_second, 16);
                    res.Add(hour_16);
                    res.Add(minute_second_16);

                    return res;

                case 36:
                    // Format 36 rebuilds the bit word from names joined by '-'. pvEF gets one
                    // entry per name position, holding the index of the last enumeration value
                    // with that name, and a name that matches nothing leaves 0. Text ending in '-'
                    // gives an empty final name, which also stays 0.
                    EnumItem enumItem = b.FindEnum(enumID);
                    byte[] pvEF = new byte[16];
                    string[] words = inputValueString.Split(new char[] { '-' });

                    //заполняем массив r параметрами seenums
                    //pr. r[0] = 0, r[1] = 2, r[2-15] = 3;
                    for (byte i = 0; i < words.Length; i++)
                    {
                        for (byte j = 0; j < enumItem.Values.Count; j++)
                        {
                            ValueEnum ve1 = enumItem.Values[j];

                            if (ve1.Name == words[i])
                            {
                                pvEF[i] = j;
                            }
                        }
                    }
                    // A position naming any value but the enumeration's first sets its bit.
                    string number = "";
                    // Entry 15 is written first, so entry i becomes bit i; entries [0, 2, 0, ...]
                    // give "0000000000000010", which is 2.
                    for (int i = pvEF.Length-1; i>= 0; i--)
                    {
                        number += pvEF[i] != 0 ? "1" : "0";
                    }
                    ushort znach = Convert.ToUInt16(number, 2);

                    res.Add(znach);
                    return res;
                case 37:
                    Int32 inputInt37 = 0;
                    // Format 37 parses a signed integer and keeps its low 16 bits, so "-1" becomes
                    // 65535, which format 37 displays as -1 again.
                    if (Int32.TryParse(inputValueString, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out inputInt37))
                    {
                        res.Add((ushort)inputInt37);
                    }

                    return res;
                
                case 38:
                    // Format 38 produces no words.
                    return new List<ushort>();
                default:
                    // Any other code, including 12, 39 and 40, throws ImageExeption, as in
                    // ConvertFormat.
                    throw new ImageExeption(String.Format(brasavel.LocalizationStringsResources.ToolsStrings.RecordFormatNotRecognized_Format, format));
            }
        }

        #region DIASHARED(v36,38)

        ///<summary>перевод символа со станции в ASCII</summary>
        private static string GetSymbol(ushort SymbolCode)
        {
            /*32	(space)*/
            if (SymbolCode == 32) return " ";
            /*65-90	A...Z*/
            if (SymbolCode >= 65 && SymbolCode <= 90) return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
            /*97-122	a...z*/
            if (SymbolCode >= 97 && SymbolCode <= 122) return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
            /*192-223	А..Я*/
            if (SymbolCode >= 192 && SymbolCode <= 223) return Encoding.GetEncoding(1251).GetString(new byte[] { (byte)SymbolCode });
            /*224-255	а..я*/
            if (SymbolCode >= 224 && SymbolCode <= 255) return Encoding.GetEncoding(1251).GetString(new byte[] { (byte)SymbolCode });
            //48-57 	0..9
            if (SymbolCode >= 48 && SymbolCode <= 57) return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
            /*33-47	!../*/
            if (SymbolCode >= 33 && SymbolCode <= 47) return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
            /*58-64	:..@*/
            if (SymbolCode >= 58 && SymbolCode <= 64) return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
            // Codes 91-96 are the six ASCII characters between 'Z' and 'a'.
            if (SymbolCode >= 91 && SymbolCode <= 96) return Encoding.ASCII.GetString(new byte[] { (byte)SymbolCode });
            // Any other code, such as 0-31 or 123-191, returns the localized not-recognized text,
            // which can be longer than one character.
            return brasavel.LocalizationStringsResources.ToolsStrings.CharacterCodeNotRecognized;
        }

        /// <summary>
        /// Maps format 38's compact codes to text: 0 is a space, 1-26 are 'A'-'Z', 27-32 are + - /
        /// . _ :, and 33-42 are the digits, since 33 + 15 is 48, the code of '0'. For example, 3
        /// gives "C" and 35 gives "2".
        /// </summary>
        private static string GetSymbolFromControllertoASCII_38(ushort SymbolCode)
        {
            //(space)
            if (SymbolCode == 0) return Encoding.ASCII.GetString(new byte[] { 0x20 });
            //A..Z
            if (SymbolCode >= 1 && SymbolCode <= 26) return Encoding.ASCII.GetString(new byte[] { (byte)(64 + SymbolCode) });
            //+
            if (SymbolCode == 27) return Encoding.ASCII.GetString(new byte[] { 43 });
            //-
            if (SymbolCode == 28) return Encoding.GetEncoding(1251).GetString(new byte[] { 45 });
            ///
            if (SymbolCode == 29) return Encoding.GetEncoding(1251).GetString(new byte[] { 47 });
            //.
            if (SymbolCode == 30) return Encoding.ASCII.GetString(new byte[] { 46 });
            //_
            if (SymbolCode == 31) return Encoding.ASCII.GetString(new byte[] { 0x5F });
            //:
            if (SymbolCode == 32) return Encoding.ASCII.GetString(new byte[] { 0x3A });
            //0..9
            if (SymbolCode >= 33 && SymbolCode <= 42) return Encoding.ASCII.GetString(new byte[] { (byte)(15 + SymbolCode) });
            // Codes from 43 upward return the not-recognized text.
            return brasavel.LocalizationStringsResources.ToolsStrings.CharacterCodeNotRecognized;
        }

        /// <summary>
        /// Inverse of the mapping above for one ASCII byte: 'C' (67) gives 3 and '2' (50) gives 35.
        /// Lower-case letters and any other character give 0, the same as a space.
        /// </summary>
        private static byte GetSymbolFromASCIItoController_38(byte asciiCode)
        {
            if (asciiCode == 0x20) return 0;
            if (asciiCode >= 65 && asciiCode <= 90) return (byte)(asciiCode - 64);
            if (asciiCode == 0x2B) return 27;
            if (asciiCode == 0x2D) return 28;
            if (asciiCode == 0x2F) return 29;
            if (asciiCode == 0x2E) return 30;
            if (asciiCode == 0x5F) return 31;
            if (asciiCode == 0x3A) return 32;
            if (asciiCode >= 48 && asciiCode <= 57) return (byte)(asciiCode - 15);
            return 0;
        }

        #endregion
    }
}
