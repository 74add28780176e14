/*
 * Splits a 16-bit parameter key into a flag, IDR and Code. Parser fills all three, either from the
 * ushort constructor or from a later call.
 */
namespace image
{
    public class Key
    {
        #region поля класса
        //idr - ключ 0-3
        private int idr;
        //признак секунда-усреднение
        private bool statusSU;
        //код параметра
        private int code;
        #endregion


        #region конструкторы
        /// <summary>
        /// Leaves IDR at 0, StatusSU false and Code 0. Only Code can be changed without calling
        /// Parser.
        /// </summary>
        public Key()
        {            
        }

        public Key(ushort data)
        {                        
            this.Parser(data);
        }
        #endregion

        #region свойства
        public int IDR
        {
            get { return idr; }
        }

        public bool StatusSU
        {
            get { return statusSU; }
        }

        public int Code
        {
            get { return code; }
            set { code = value; }
        }
       
        #endregion

        #region методы
        public void Parser(ushort data)
        {                    
            // Bit 15 sets the flag, bits 11–14 give IDR (0 to 15), and bits 0–9 give Code; bit 10
            // is ignored. Example: 0x8C05 gives StatusSU true, IDR (0x0800 >> 11) = 1 and Code 5.
            statusSU = (data & 0x8000) != 0 ? true : false;
            idr = (data & 0x7800) >> 11;
            code = data & 0x3FF;         
        }

        #endregion
    }
}
