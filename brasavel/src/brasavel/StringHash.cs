using System;

namespace brasavel
{
    public struct TimerCaps
    {
        //Минимальное значение помежутку одного периода
        public Int32 periodMin;
        //Максимальное значение промежутку одного периода
        public Int32 periodMax;
    }
    public enum TimerMode
    {
        OneShot = 0,
        Periodic = 1
    }
}
