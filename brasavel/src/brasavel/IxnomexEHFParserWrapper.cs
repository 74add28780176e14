/*
 * Declares data-only types nested in IxnomexEHFStructs: device info, parameter sets, measurement
 * records and small graph point records. All are structs of public fields, and only
 * DataForGraphNotes has a method, Init. Because they are structs, assigning one copies its fields,
 * while reference fields such as strings and DataTable keep pointing at the same object in both
 * copies. Most numeric records pair each value with a byte field of the same name plus "_degree",
 * declared right after it; no code here reads or combines the pairs.
 */
using System;
using System.Data;

namespace brasavel
{
    /// <summary>
    /// Serves only as a container; it has no members of its own, so the types are referenced as
    /// IxnomexEHFStructs.TypeName.
    /// </summary>
    public class IxnomexEHFStructs
    {
        /// <summary>
        /// In a default instance all three strings are null, not empty.
        /// </summary>
        public struct KSU_INFO
        {
            public string NameKSU;
            public string SerialNumber;
            public string SoftVersion;
        }

        /// <summary>
        /// Only CR_C_RID, CR_E_RID, CR_I_RID and KSUType are bytes and the three _PRN fields are
        /// ushorts; every other field is a string, so numeric values held there must be parsed by
        /// whoever uses them.
        /// </summary>
        public struct PAR_INFO
        {
            public byte CR_C_RID;
            public byte CR_E_RID;
            public byte CR_I_RID;
            public string DEV;
            public byte KSUType;
            public string WellName;
            public string WellNumber;
            public string Cluster;
            public string Field;
            public string PnlType;
            public string PumpDepth;
            public string CR_C_MES;
            /// <summary>
            /// ushort limits each _PRN value to 0 to 65535.
            /// </summary>
            public ushort CR_C_PRN;
            public string CR_E_MES;
            public ushort CR_E_PRN;
            public string CR_I_MES;
            public ushort CR_I_PRN;
            public string CR_C_MIN;
            public string CR_C_MAX;
            public string CR_E_MIN;
            public string CR_E_MAX;
            public string CR_I_MIN;
            public string CR_I_MAX;
            public string CR_C_AVR;
            public string CR_E_AVR;
            public string CR_I_AVR;
            public string CR_ERL_AVR;
            public string MaxCurrentLimit;
            public string MaxCurrentLimitOn;
            public string CountBeforeTimeAlarm;
            public string MaxPowerLimitOn;
            public string MaxLoadLimitOn;
            public string MinLoadLimitOn;
            public string MaxCurrentWaningLimitOn;
            public string DevRMUP;
            public string DevRMDN;
            public string Gidroizoliat;
            public string NanRMDN;
            public string TauUP;
            public string TauDN;
            public string WithReduceOn;
            public string ReduceTime;
            public string RVD;
            public string VRR;
            public string ContrRazgr;
            public string LoadsDataForePdin;
            public string LoadsDataForePdinFive;
            public string LoadsDataForePdinLow;
            public string LoadsDataForePdinHigh;
            public string LoadsDataForce;
            public string LoadsDataWork;
            public string LoadsDataCapacity;
            public string TTL;
            public string AummintelProduced;
        }

        /// <summary>
        /// Nothing in the type keeps MinStrokeLength at or below MaxStrokeLength; both default to
        /// 0.
        /// </summary>
        public struct ADDITIONAL_OPTIONS
        {
            public ushort MinStrokeLength;
            public ushort MaxStrokeLength;
            /// <summary>
            /// A byte field with this name also appears in NAME_PARAMETR.
            /// </summary>
            public byte ADMeasurement;
        }

        /// <summary>
        /// As a struct, an element read from a List is a copy, so changes to it reach the list only
        /// when the copy is assigned back; DataTableGraphNotes still refers to the same table in
        /// every copy.
        /// </summary>
        public struct DataForGraphNotes
        {
            public int Number;
            public DateTime DateTimeGraphNotes;
            public string GraphNotesName;
            /// <summary>
            /// The three flags default to false and are not touched by Init.
            /// </summary>
            public bool IsCurrentFromKSU;
            public bool IsEnergyFromKSU;
            public bool IsPowerFromKSU;
            /// <summary>
            /// Null in a default instance until Init runs or a table is assigned.
            /// </summary>
            public System.Data.DataTable DataTableGraphNotes;

            /// <summary>
            /// Resets Number, the timestamp, the name and the table; the three flags keep whatever
            /// values they had. Called on a temporary, such as the value returned by a List
            /// indexer, it changes only that temporary.
            /// </summary>
            public void Init()
            {
                Number = 0;
                // Equals DateTime.MinValue, the same value a default instance holds.
                DateTimeGraphNotes = new DateTime();
                GraphNotesName = "";
                // The new table has no columns or rows.
                DataTableGraphNotes = new DataTable();
            }
        }

        /// <summary>
        /// Mixes string, DateTime, ushort, byte and float fields with no pairing to _degree bytes,
        /// unlike the measurement records below.
        /// </summary>
        public struct NAME_PARAMETR
        {
            public string NameGraph;
            /// <summary>
            /// The field has the same name as its type, which C# allows; inside the struct the name
            /// can refer to either the field or the type.
            /// </summary>
            public DateTime DateTime;
            public ushort S_Min;
            public ushort S_Max;
            /// <summary>
            /// ushort limits Count to 65535.
            /// </summary>
            public ushort Count;
            /// <summary>
            /// Declared as ushort here but as double in LOAD_DATA, so moving the value between the
            /// two types needs an explicit conversion.
            /// </summary>
            public ushort tpPL;
            public byte ADMeasurement;
            public ushort Pdin_Fazing;
            public byte FlagTransGraph;
            public byte FlagGraphT;
            /// <summary>
            /// The float fields keep single precision, about seven significant digits.
            /// </summary>
            public float NormLength;
            public byte FlagPDin;
            public byte FlagPST;
            public ushort I;
            public string NKT;
            public string Task;
            public byte TypeGraph;
            public float SumPower;
            public byte ByBalance;
            public float cbMedPower;
            public float Hmax;
        }

        /// <summary>
        /// Every value field is a double except DynDoBal, and each is followed by its byte _degree
        /// companion, so adding a value means adding both fields together to keep the pattern.
        /// </summary>
        public struct LOAD_DATA
        {
            public double Force;
            public byte Force_degree;
            public double acceleration;
            public byte acceleration_degree;
            public double speed;
            public byte speed_degree;
            public double temperature;
            public byte temperature_degree;
            public double CurrentWork;
            public byte CurrentWork_degree;
            public double Pdin;
            public byte Pdin_degree;
            public double Poil;
            public byte Poil_degree;
            public double Pbuf;
            public byte Pbuf_degree;
            public double PcasingUpPump;
            public byte PcasingUpPump_degree;
            public double PcasingUpWellhead;
            public byte PcasingUpWellhead_degree;
            public double PcasingInternal;
            public byte PcasingInternal_degree;
            public double Kpd;
            public byte Kpd_degree;
            public double PowerSPM;
            public byte PowerSPM_degree;
            public double PowerWaterHorsePower;
            public byte PowerWaterHorsePower_degree;
            public double Pvdp;
            public byte Pvdp_degree;
            public double Pvst;
            public byte Pvst_degree;
            public double Lp;
            public byte Lp_degree;
            public double Qg;
            public byte Qg_degree;
            public double Qj;
            public byte Qj_degree;
            public double Capacity;
            public byte Capacity_degree;
            public double SNPNatural;
            public byte SNPNatural_degree;
            public double SNPScheduled;
            public byte SNPScheduled_degree;
            public double SNPActual;
            public byte SNPActual_degree;
            public double DynDoPrc;
            public byte DynDoPrc_degree;
            /// <summary>
            /// The only value field in this struct declared as byte instead of double.
            /// </summary>
            public byte DynDoBal;
            public byte DynDoBal_degree;
            public double CoefRes;
            public byte CoefRes_degree;
            /// <summary>
            /// Same name as the ushort field in NAME_PARAMETR, but a double here.
            /// </summary>
            public double tpPL;
            public byte tpPL_degree;
            public double Spl;
            public byte Spl_degree;
            public double KpdPlm;
            public byte KpdPlm_degree;
            public double KPD_RMPlm;
            public byte KPD_RMPlm_degree;
            public double ResFluid;
            public byte ResFluid_degree;
            public double Kzap;
            public byte Kzap_degree;
            public double VoilRes;
            public byte VoilRes_degree;
            public double DynDoEkspFluid;
            public byte DynDoEkspFluid_degree;
            public double DynDoEkspBal;
            public byte DynDoEkspBal_degree;
            public double Kshgn;
            public byte Kshgn_degree;
            public double Qg_Hp;
            public byte Qg_Hp_degree;
            public double Qpump;
            public byte Qpump_degree;
            public double Accident;
            public byte Accident_degree;
            public double AccidentStartCurrentAlarm;
            public byte AccidentStartCurrentAlarm_degree;
            public double AccidentPauseCurrentAlarm;
            public byte AccidentPauseCurrentAlarm_degree;
            public double AccidentPwrDeviation;
            public byte AccidentPwrDeviation_degree;
            public double AccidentPwrDeviationMax;
            public byte AccidentPwrDeviationMax_degree;
            public double AccidentPwrDeviationMin;
            public byte AccidentPwrDeviationMin_degree;
            public double AccidentFintAlarm;
            public byte AccidentFintAlarm_degree;
            public double AccidentCapacityAlarm;
            public byte AccidentCapacityAlarm_degree;
            public double AccidentKpdAlarmRM;
            public byte AccidentKpdAlarmRM_degree;
            public double AccidentKpdAlarmMPlm;
            public byte AccidentKpdAlarmMPlm_degree;
            public double AccidentKpdAlarmSPM;
            public byte AccidentKpdAlarmSPM_degree;
            public double AccidentInclinometer;
            public byte AccidentInclinometer_degree;
            public double AccidentTokTransf;
            public byte AccidentTokTransf_degree;
            public double Events;
            public byte Events_degree;
            public double EventsStartUp;
            public byte EventsStartUp_degree;
            public double EventsShutDown;
            public byte EventsShutDown_degree;
            /// <summary>
            /// A ushort field named Ic also exists in RECLOSER_GRAPH_POINT; the two are unrelated
            /// fields of different types.
            /// </summary>
            public double Ic;
            public byte Ic_degree;
            public double Iua;
            public byte Iua_degree;
            public double Iub;
            public byte Iub_degree;
            public double Iuc;
            public byte Iuc_degree;
            public double Ire;
            public byte Ire_degree;
            public double Imax;
            public byte Imax_degree;
            public double Imin;
            public byte Imin_degree;
            public double F;
            public byte F_degree;
            public double Vab;
            public byte Vab_degree;
            public double W;
            public byte W_degree;
            public double WP;
            public byte WP_degree;
            public double P;
            public byte P_degree;
            public double Pp;
            public byte Pp_degree;
            public double Cosf;
            public byte Cosf_degree;
            public double Efficiency;
            public byte Efficiency_degree;
            public double DateBalance;
            public byte DateBalance_degree;
            public double FoilIn;
            public byte FoilIn_degree;
            public double Foil;
            public byte Foil_degree;
            public double Q;
            public byte Q_degree;
            public double Fin;
            public byte Fin_degree;
            public double Fvb;
            public byte Fvb_degree;
            public double Ap;
            public byte Ap_degree;
            public double dLp;
            public byte dLp_degree;
            public double X0;
            public byte X0_degree;
            public double Diam_kan;
            public byte Diam_kan_degree;
            public double GSM;
            public byte GSM_degree;
            public double Kgs;
            public byte Kgs_degree;
            public double Fab;
            public byte Fab_degree;
            public double Fbc;
            public byte Fbc_degree;
            public double Fac;
            public byte Fac_degree;
            public double Tatm;
            public byte Tatm_degree;
            public double TvDoBal;
            public byte TvDoBal_degree;
            public double DINLiquidLevel;
            public byte DINLiquidLevel_degree;
            public double PlastInter;
            public byte PlastInter_degree;
            public double PYuPr;
            public byte PYuPr_degree;
            public double PYd;
            public byte PYd_degree;
            public double EDINAmplAcc;
            public byte EDINAmplAcc_degree;
            public double Pr;
            public byte Pr_degree;
            public double PCompr;
            public byte PCompr_degree;
            public double Vg_dyn_calc;
            public byte Vg_dyn_calc_degree;
            public double KpdSun;
            public byte KpdSun_degree;
            public double KpdSun2;
            public byte KpdSun2_degree;
            public double dPkan;
            public byte dPkan_degree;
            public double WPD;
            public byte WPD_degree;
            public double LiquidLevelSNPL;
            public byte LiquidLevelSNPL_degree;
            public double tAmb;
            public byte tAmb_degree;
            public double tCntrlr;
            public byte tCntrlr_degree;
            public double Pcaisson;
            public byte Pcaisson_degree;
            public double Freq;
            public byte Freq_degree;
        }

        /// <summary>
        /// Two value and _degree pairs, following the LOAD_DATA pattern.
        /// </summary>
        public struct DEVIATION
        {
            public double Kz;
            public byte Kz_degree;
            public double Kr;
            public byte Kr_degree;
        }

        /// <summary>
        /// Nineteen double and _degree pairs; several names match LOAD_DATA fields, but this is a
        /// separate type and no conversion between the two is declared.
        /// </summary>
        public struct PROGNOZ_DYNAMOGRAM_PARAMETERS
        {
            public double Force;
            public byte Force_degree;
            public double Pdin;
            public byte Pdin_degree;
            public double F;
            public byte F_degree;
            public double Vab;
            public byte Vab_degree;
            public double W;
            public byte W_degree;
            public double WIndCard;
            public byte WIndCard_degree;
            public double Tk;
            public byte Tk_degree;
            public double Q;
            public byte Q_degree;
            public double Pump_diameter;
            public byte Pump_diameter_degree;
            public double Pump_depth;
            public byte Pump_depth_degree;
            public double SinkDepth;
            public byte SinkDepth_degree;
            public double I;
            public byte I_degree;
            public double Efficiency;
            public byte Efficiency_degree;
            public double Pf;
            public byte Pf_degree;
            public double P;
            public byte P_degree;
            public double Pp;
            public byte Pp_degree;
            public double Hdyn;
            public byte Hdyn_degree;
            public double VolumeFactor;
            public byte VolumeFactor_degree;
            public double Ksep;
            public byte Ksep_degree;
        }

        /// <summary>
        /// Six double and _degree pairs, following the same pattern.
        /// </summary>
        public struct NARUZH_ARHIVE_PARAMETERS
        {
            public double MirUgol;
            public byte MirUgol_degree;
            public double MirPokazHod;
            public byte MirPokazHod_degree;
            public double MirScor;
            public byte MirScor_degree;
            public double MirUSkorHod;
            public byte MirUSkorHod_degree;
            public double MirUSkorMax;
            public byte MirUSkorMax_degree;
            public double MirUSkorMin;
            public byte MirUSkorMin_degree;
        }

        /// <summary>
        /// One byte followed by two ushorts; DATAFORELAPS has the same field types with N in place
        /// of SNUM, yet the two are distinct types with no conversion between them.
        /// </summary>
        public struct ARHIVE_BUF_GRAPH_POINTS
        {
            public byte SNUM;
            public ushort Pdin;
            public ushort I;
        }

        /// <summary>
        /// Each ushort holds 0 to 65535 and the byte holds 0 to 255.
        /// </summary>
        public struct DATAFORELAPS
        {
            public byte N;
            public ushort Pdin;
            public ushort I;
        }

        /// <summary>
        /// Four ushort fields and no byte field, so there is no per-point index as in the two
        /// preceding structs.
        /// </summary>
        public struct RECLOSER_GRAPH_POINT
        {
            public ushort Pdin;
            public ushort Ia;
            public ushort Ib;
            public ushort Ic;
        }

        public struct PdinIA
        {
            public ushort Pdin;
            public ushort I;
        }
    }
}
