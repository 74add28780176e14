using System;
using System.Collections.Generic;

namespace devusi
{
    /// <summary>
    /// Информация об архиве
    /// </summary>
    public class ArchInfo
    {

        private ushort isa = 0;
        private ushort field = 0;
        private ushort cluster = 0;
        private ushort well = 0;
        private ushort soft_version = 0;
        private DateTime dt_read;
        private string device_name = "";
        private int num_blocks = 0;
        private int num_arh = 0;
        private List<List<ushort>> blocks = new List<List<ushort>>();
        private ushort cuh = 0;
        private ushort cul = 0;

        /// <summary>
        /// ID оборудования, для которого записан архив
        /// </summary>
        public ushort ISA { get { return isa; } set { isa = value; } }
        /// <summary>
        /// ID оборудования, приведенный к строковому типу. Подходит как имя файла
        /// </summary>
        public string ISA2STR
        {
            get
            {
                long remainder;
                long quotient = Math.DivRem(isa, 100L, out remainder);
                return string.Format("{0:D}.{1:D3}", remainder, quotient);
            }
        }
        /// <summary>
        /// Номер месторождения
        /// </summary>
        public ushort Field { get { return field; } set { field = value; } }
        /// <summary>
        /// Номер куста
        /// </summary>
        public ushort Cluster { get { return cluster; } set { cluster = value; } }
        /// <summary>
        /// Номер скважины
        /// </summary>
        public ushort Well { get { return well; } set { well = value; } }
        /// <summary>
        /// Код версии ПО
        /// </summary>
        public ushort SoftVersion { get { return soft_version; } set { soft_version = value; } }
        /// <summary>
        /// Код версии ПО в строковом виде. Пример "1.62"
        /// </summary>
        public string SoftVersionToStr
        {
            get
            {
                long st;
                long sh = Math.DivRem(soft_version, 100L, out st);
                return string.Format("{0:D}.{1:D2}", sh, st);
            }
        }
        /// <summary>
        /// Дата чтения архива
        /// </summary>
        public DateTime DTRead { get { return dt_read; } set { dt_read = value; } }
        /// <summary>
        /// Имя устройства
        /// </summary>
        public string DeviceName { get { return device_name; } set { device_name = value; } }
        /// <summary>
        /// Число считанных блоков
        /// </summary>
        public int NumBlocks { get { return num_blocks; } set { num_blocks = value; } }
        /// <summary>
        /// Номер считанного архива
        /// </summary>
        public int NumArh { get { return num_arh; } set { num_arh = value; } }
        /// <summary>
        /// Старший регистр CU
        /// </summary>
        public ushort CU_H { get { return cuh; } set { cuh = value; } }
        /// <summary>
        /// Младший регистр CU
        /// </summary>
        public ushort CU_L { get { return cul; } set { cul = value; } }
        /// <summary>
        /// CU в строковом виде
        /// </summary>
        public string CUToStr
        {
            get
            {
                return string.Format("{0:d8}", (cuh << 16 | cul));
            }
        }

        /// <summary>
        /// Блоки данных архива
        /// </summary>
        public List<List<ushort>> Blocks { get { return blocks; } set { blocks = value; } }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public ArchInfo() { }
    }
}
