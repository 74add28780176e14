/*
 * Holds the descriptive text and numeric settings of one archive as public fields. The constructor
 * copies seventeen string fields from a ConsoleApp5.ArhiveInfo. Every other field, including all
 * the int and double ones, keeps its default value (null or 0) unless a caller assigns it later.
 */
using System;

namespace brasavel.IxnomexEHFParserWrapper
{
    /// <summary>
    /// Сведения об архиве Orion (месторождение, куст, скважина, станция управления и КСУ).
    /// Класс, а не структура: вызывающие передают null, когда сведений нет.
    /// </summary>
    public class ARHIVE_INFO
    {
        /// <summary>
        /// All fields are public and writable. Dates and versions are kept as the strings received,
        /// without parsing.
        /// </summary>
        public string Field;
        public string Cluster;
        public string Well;
        public string Plant;
        /// <summary>
        /// Plant, TimeCreation, WorkCondition and every field from DataNameKS onward are not set by
        /// the constructor.
        /// </summary>
        public string TimeCreation;
        public string WorkCondition;
        public string NameKSU;
        public string SerialNumberKSU;
        public string SoftVersionKSU;
        public string ManufactureDateKSU;
        public string SoftDateKSU;
        public string SetupDateKSU;
        public string HistoryReadDateKSU;
        public string NameSU;
        public string SerialNumberSU;
        public string ManufactureDateSU;
        public string PowerOnDate;
        public string PowerOffDate;
        public string DeviceName;
        public string Version;
        public string DataNameKS;
        public string GraphDynamogramName;
        public string TypeDynamogram;
        public string PanelType;
        public string NKTType;
        public string EquipmentUsage;
        /// <summary>
        /// The numeric fields start at 0, so a 0 cannot be told apart from a value that was never
        /// supplied.
        /// </summary>
        public int ContolGraphCount;
        public string Comment;
        public int MinStrokeLength;
        public int MaxStrokeLength;
        public int ADMeasurement;
        public int PointsDynamogram;
        public double NormStrokeLength;
        public int PointsPrognosis;

        /// <summary>
        /// Сведения, полученные от парсера архива (GetArhiveInfo / FastGetArhiveInfo).
        /// </summary>
        public ARHIVE_INFO(ConsoleApp5.ArhiveInfo info)
        {
            // info must not be null, because this first read of a member would throw
            // NullReferenceException.
            Field = info.Field;
            Cluster = info.Cluster;
            Well = info.Well;
            NameSU = info.NameSU;
            SerialNumberSU = info.SerialNumberSU;
            ManufactureDateSU = info.ManufactureDateSU;
            NameKSU = info.NameKSU;
            SoftVersionKSU = info.SoftVersionKSU;
            SerialNumberKSU = info.SerialNumberKSU;
            ManufactureDateKSU = info.ManufactureDateKSU;
            SoftDateKSU = info.SoftDateKSU;
            SetupDateKSU = info.SetupDateKSU;
            PowerOnDate = info.PowerOnDate;
            PowerOffDate = info.PowerOffDate;
            HistoryReadDateKSU = info.HistoryReadDateKSU;
            DeviceName = info.DeviceName;
            Version = info.Version;
        }
    }
}
