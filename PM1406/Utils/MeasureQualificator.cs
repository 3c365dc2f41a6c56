/*
 * Maps each device measurement quality state to a caption, a colour and an icon for display, taken
 * from the application's resources and settings. The constructor is private, so the only instances
 * are the seven built in the static QUALIFICATORS table, one for each listed ValueQual member.
 * Callers index the table with a state and read Title, Color and Image from the entry. The static
 * initializer builds the table once and reads the colours from Settings.Default at that moment, so
 * later changes to those settings don't reach these entries.
 */
using System;
using System.Collections.Generic;


namespace PM1406.Utils
{
        /// <summary>
        /// Holds one display description; all three fields are readonly, so an entry never changes
        /// which caption, colour or image it refers to.
        /// </summary>
        public class MeasureQualificator
        {
                public readonly String Title;
                /// <summary>
                /// Color is a struct, so this holds a copy of the settings value as it was when the
                /// table was built.
                /// </summary>
                public readonly System.Drawing.Color Color;
                /// <summary>
                /// Readonly fixes only the reference here; the Image object can still be changed or
                /// disposed by whoever reads it, and that would affect every later reader of the
                /// same entry.
                /// </summary>
                public readonly System.Drawing.Image Image;

                
                /// <summary>
                /// Being private, this can only be called by the table initializer below, so no
                /// code outside the class can create a new state description.
                /// </summary>
                private MeasureQualificator (String title, System.Drawing.Color color, System.Drawing.Image image)
                {
                        // Arguments are stored as given, with no null checks, so whatever the
                        // resource or settings property returned is what Title, Color and Image
                        // expose.
                        Title = title;
                        Color = color;
                        Image = image;
                }
                
                /// <summary>
                /// Looked up by ValueQual key; a state missing from this map makes the indexer
                /// throw KeyNotFoundException, so any new ValueQual member needs an entry here.
                /// ValueQualUnknown reuses the Not_Ready title but with the ValueQualNotAvaliable
                /// colour and icon, and Overload shares the Dirty1 icon with both Warning entries.
                /// </summary>
                public static readonly Dictionary <Pm1406DeviceLibrary.ValueQual, MeasureQualificator> QUALIFICATORS
                        = new Dictionary<Pm1406DeviceLibrary.ValueQual, MeasureQualificator>() 
                        {
                                { 
                                        Pm1406DeviceLibrary.ValueQual.ValueQualNotAvaliable, 
                                        new MeasureQualificator (Properties.Resources.NotAvaliable,
                                                Properties.Settings.Default.Color_ControlText,
                                                Properties.Resources.Unknown_bmp
                                        ) 
                                },
                                {
                                        Pm1406DeviceLibrary.ValueQual.ValueQualNotReady, 
                                        new MeasureQualificator (Properties.Resources.Not_Ready,
                                                Properties.Settings.Default.Color_NotReady,
                                                Properties.Resources.NotReady
                                        ) 
                                },
                                {
                                        Pm1406DeviceLibrary.ValueQual.ValueQualUnknown, 
                                        new MeasureQualificator (Properties.Resources.Not_Ready,
                                                Properties.Settings.Default.Color_ControlText,
                                                Properties.Resources.Unknown_bmp
                                        ) 
                                },
                                {
                                        Pm1406DeviceLibrary.ValueQual.ValueQualOvl, 
                                        new MeasureQualificator (Properties.Resources.Overload,
                                                Properties.Settings.Default.Color_Warning2,
                                                Properties.Resources.Dirty1
                                        ) 
                                },
                                {
                                        Pm1406DeviceLibrary.ValueQual.ValueQualNormal, 
                                        new MeasureQualificator (Properties.Resources.Clear,
                                                Properties.Settings.Default.Color_Normal,
                                                Properties.Resources.Normal1
                                        ) 
                                },
                                {
                                        Pm1406DeviceLibrary.ValueQual.ValueQualParamsThr1, 
                                        new MeasureQualificator (Properties.Resources.Dirty, 
                                                Properties.Settings.Default.Color_Warning1, 
                                                Properties.Resources.Dirty1
                                        ) 
                                },
                                {
                                        Pm1406DeviceLibrary.ValueQual.ValueQualParamsThr2, 
                                        new MeasureQualificator (Properties.Resources.Dirty, 
                                                Properties.Settings.Default.Color_Warning2,
                                                Properties.Resources.Dirty1
                                        ) 
                                }
                        };
        }
}
