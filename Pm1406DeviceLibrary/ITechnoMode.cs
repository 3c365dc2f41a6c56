using System;
using Pm1406Library;

namespace Pm1406DeviceLibrary
{
    /// <summary>
    /// Technical parameters for measurement accuracy, detection limits, energy windows and
    /// thresholds.
    /// </summary>
    internal interface ITechnoMode
    {
        Double SystemFault { get; set; }                                        //погрешность комплекса
        Double BasicFault { get; set; }                                         //основная погрешность
        Double FalseAlarmCoefficient { get; set; }                              //Коэффициент вероятности ложного срабатывания
        Double ActivityMinCs { get; set; }                                      //Минимально детектируемая активность Cs
        Double ActivityMinK { get; set; }                                       //Минимально детектируемая активность K     
        /// <summary>
        /// Window ranges are arrays; their minimum and maximum bound the energy window.
        /// </summary>
        Double[] CsWindowRange { get; set; }                                    //Диапазоны измерения Cs
        Double[] KWindowRange { get; set; }                                     //Диапазоны измерения K
        Double ActivityCsThr { get; set; }                                      //Порог Cs
        Double ActivityKThr { get; set; }                                       //Порог K
        /// <summary>
        /// Dose rate thresholds are kept as an array.
        /// </summary>
        Double[] DoseRateThrs { get; set; }                                     //Пороги Мощности Дозы
    }
}
