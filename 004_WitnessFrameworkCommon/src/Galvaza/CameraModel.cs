/*
 * Describes a camera model's capabilities, tilt limits, timing and three numeric coefficients, and
 * supplies a built-in catalogue of models. An instance comes from one of two constructors. The
 * parameterless one, used by serializers, leaves every property at its type default. The full one
 * also sets TiltFactor to 1, QueryPosition to true and an empty option list. When YAXLib reads a
 * document with a missing element, the DefaultValue on that property applies and a warning is
 * raised instead of an error. DefaultCameraModels builds a fresh list on each call and adjusts
 * tilt, delay and query settings with object initializers that run after the constructor.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.Common;
using Witness.Framework.Interfaces;
using System.Xml.Serialization;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    /// <summary>
    /// Carries attributes for both XmlSerializer and YAXLib, so either can read or write it under
    /// the element name CameraModel. Id, ModelName and the three coefficients become XML
    /// attributes, and the remaining properties become child elements.
    /// </summary>
    [XmlRoot("CameraModel")]
    [YAXSerializeAs("CameraModel")]
    public class CameraModel : IEquatable<ICameraModel>, ICameraModel
    {
        [XmlAttributeAttribute]
        [YAXAttributeForClass]
        public int Id { get; set; }
        [XmlAttributeAttribute]
        [YAXAttributeForClass]
        public string ModelName { get; set; }
        /// <summary>
        /// Filled from the full constructor's fifth argument, coeffA; see the note on argument
        /// order at that constructor.
        /// </summary>
        [XmlAttributeAttribute]
        [YAXAttributeForClass]
        public double A { get; set; }
        [XmlAttributeAttribute]
        [YAXAttributeForClass]
        public double B { get; set; }
        [XmlAttributeAttribute]
        [YAXAttributeForClass]
        public double C { get; set; }
        /// <summary>
        /// Several catalogue entries share one CameraClass value, for example ids 2, 7 and 13, so
        /// it is not a unique key; Id is.
        /// </summary>
        public string CameraClass { get; set; }
        // Capabilities
        public bool HasMenu { get; set; }
        public bool HasIRLamp { get; set; }
        /// <summary>
        /// If this element is missing when YAXLib reads a document, a warning is raised and the
        /// property takes false rather than failing the whole load; the same pattern holds for the
        /// other YAXErrorIfMissed properties below.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = false)]
        public bool HasWhiteLightLamp { get; set; }
        public bool HasThermalSwitch { get; set; }
        public bool HasWiper { get; set; }
        /// <summary>
        /// Defaults to 0 when absent from a YAXLib document. The full constructor sets it from its
        /// maxZoom argument, which also defaults to 0, and the catalogue passes 1, 20, 100 or 230
        /// for some entries.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = 0)]
        public int MaxZoom { get; set; }
        /// <summary>
        /// Defaults to 600 both when missing from a YAXLib document and when omitted from the full
        /// constructor. Ids 18 and 19 pass 1500. Id 28 gets 1600 from its initializer, which runs
        /// after the constructor and replaces the 600 passed to it.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = 600)]
        public int DelayMsecs { get; set; }
        /// <summary>
        /// The defaults of 90 and -90 apply only to YAXLib loads. The full constructor never sets
        /// MaxTilt or MinTilt, so catalogue entries without an initializer keep both at 0.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = 90)]
        public int MaxTilt { get; set; }
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = -90)]
        public int MinTilt { get; set; }
        /// <summary>
        /// Only ids 26, 28 and 31 set a non-zero offset, namely -4, -45 and 90; the YAXLib default
        /// is 0.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = 0f)]
        public float TiltOffset { get; set; }
        
        
        /// <summary>
        /// The YAXLib default is written as the float 1f for a double property. The full
        /// constructor also sets 1, and id 30 is the only catalogue entry that sets -1.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = 1f)]
        public double TiltFactor { get; set; }
        /// <summary>
        /// True from both the YAXLib default and the full constructor; ids 30, 31 and 34 turn it
        /// off in their initializers.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = true)]
        public bool QueryPosition { get; set; }

        /// <summary>
        /// Not set by either constructor or by any catalogue entry, so it stays null unless it is
        /// assigned or loaded from XML.
        /// </summary>
        public string ExternalSystemId { get; set; }

        /// <summary>
        /// The YAXLib default is null, while the full constructor sets an empty list. A model
        /// loaded without this element can therefore hold null where a catalogue model holds an
        /// empty list. Id 32 is the only catalogue entry with options.
        /// </summary>
        [YAXErrorIfMissed(YAXExceptionTypes.Warning, DefaultValue = null)]
        public List<ICameraControlOption> CameraControlOptions { get; set; }

        /// <summary>
        /// Sets nothing, so TiltFactor is 0, QueryPosition is false and CameraControlOptions is
        /// null until a loader or caller assigns them.
        /// </summary>
        public CameraModel()
        {
           
        }

        /// <summary>
        /// Coefficients arrive in reverse order: the third argument is stored in C, the fourth in B
        /// and the fifth in A. For id 1, with arguments 4639, 115.9 and -0.3, this gives C = 4639,
        /// B = 115.9 and A = -0.3.
        /// </summary>
        public CameraModel(int id, string name, double coeffC, double coeffB, double coeffA, bool menu, bool iR, bool thermal, bool wiper, bool whiteLight, string cameraClass, int delay= 600, int maxZoom=0):this()
        {
            this.Id = id;
            ModelName = name;
            A = coeffA;
            B = coeffB;
            C = coeffC;
            HasMenu = menu;
            HasIRLamp = iR;
            HasThermalSwitch = thermal;
            HasWiper = wiper;
            HasWhiteLightLamp = whiteLight;
            CameraClass = cameraClass;
            DelayMsecs = delay;
            MaxZoom = maxZoom;
            // Set here because the parameterless constructor leaves them unset; the values match
            // the YAXLib defaults used for missing elements.
            TiltFactor = 1;
            QueryPosition = true;
            CameraControlOptions = new List<ICameraControlOption>();
        }

        /// <summary>
        /// Two models are equal when their Ids match, whatever their names, coefficients or
        /// capabilities; a loaded model with Id 5 equals catalogue entry 5 even if its other fields
        /// differ.
        /// </summary>
        public bool Equals(ICameraModel other)
        {
            return other.Id == this.Id;
        }

        /// <summary>
        /// Returns ModelName unchanged when it has text, and the fixed text "Not Known" when it is
        /// null or empty.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.ModelName))
            {
               return string.Format("{0}", this.ModelName);
            }
            else
            {
                return "Not Known";
            }
        }

        /// <summary>
        /// Creates new instances on every call, so changes to the returned list or its models do
        /// not carry into later calls. Ids run from 1 to 34 without gaps. Several entries reuse one
        /// coefficient triple; ids 24, 25, 27, 29 and 32 all share the same three values.
        /// </summary>
        public static List<Witness.Framework.Interfaces.ICameraModel> DefaultCameraModels()
        {
            return new List<Witness.Framework.Interfaces.ICameraModel>()
            {
                new Witness.Framework.Common.Galvaza.CameraModel(1, "C-AllView x18", 4639, 115.9, -0.3, true, false, false, true, false, "GanzCAllViewCamera", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(2, "Predator x36", -365.567, 205.934, 0.01568, true, false, false, true, false, "Predator360Camera", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(3, "MIC412 x18", -263.963, 20.276, -0.0074, false, false, false, true, false, "BoschMICCamera", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(4, "MIC412 Ti x36", -169.876, 15.159, 0.06378, false, false, true, true, false, "BoschMICCamera", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(5, "FLIR PTZ35x140", 9.3195, 0.2905, -0.00028, false, false, false, false, false, "FlirPT140X35", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(6, "Videotec UC x36", 1737.64, 154.525, -0.373, true, true, false, true, false, "VideotecUCCamera",600),
                new Witness.Framework.Common.Galvaza.CameraModel(7, "Predator x36 Ti", -365.567, 205.934, 0.01568, true, true, false, true, false, "Predator360Camera",600),
                new Witness.Framework.Common.Galvaza.CameraModel(8, "Generic PelcoD", 4639, 115.9, -0.3, false, false, false, false, false, "GenericPelcoDCamera", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(9, "Generic OCP", 4639, 115.9, -0.3, false, false, false, false, false, "GenericOCPCamera",600),
                new Witness.Framework.Common.Galvaza.CameraModel(10, "Acuix IP Dome", -192.065, 18.059, -0.0287, false, false, false, false, false, "HoneywellAcuixIPCamera",600),
                new Witness.Framework.Common.Galvaza.CameraModel(11, "FLIR PT313", 9.47137, 0.3567, -0.0006, false, false, false, false, false, "FlirPT612Camera",600),
                new Witness.Framework.Common.Galvaza.CameraModel(12, "FLIR PT612", 9.47137, 0.3567, -0.0006, false, false, false, false, false, "FlirPT612Camera",600),
                new Witness.Framework.Common.Galvaza.CameraModel(13, "Predator x36 WL", -365.567, 205.934, 0.01568, true, false, false, true, true, "Predator360Camera",600),
                new Witness.Framework.Common.Galvaza.CameraModel(14, "Pelco Spectra HD", -54.2947, 10.99, -0.01556, false, false, false, false, false, "GenericPelcoIPCamera", 600){ MinTilt=-90, MaxTilt=90},
                new Witness.Framework.Common.Galvaza.CameraModel(15, "MIC550 x28", 17695.7099740842, 97.0896379043778, -0.124966052535245, true, false, false, true, false, "BoschMIC550Camera", 600, 100),
                new Witness.Framework.Common.Galvaza.CameraModel(16, "FLIR PT602CZ", 1.72683, 0.58484, -0.00081, false, false, false, false, false, "FlirPT602CZCamera", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(17, "C-AllView x36", 9373.22917, 21.08977, -0.01265, true, false, false, true, false, "GanzCAllViewCamera", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(18, "Opgal DualSec", 5985.8, 72.426, -0.11238, false, false, false, false, false, "OpgalDualSecCamera", 1500),
                new Witness.Framework.Common.Galvaza.CameraModel(19, "Opgal Accuracii XR", -4145.5081944, 321.163368, -0.35632295, false, false, true, false, false, "OpgalAccuraciiXrCamera", 1500),
                new Witness.Framework.Common.Galvaza.CameraModel(20, "Predator x28 Ti", -2502.92020654490, 328.851405489818, -0.3291077534235838, true, false, false, true, true, "Predator360Camera", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(21, "JVC TK-686", 896.385691632128, 13.3688487872253, -0.0245173265734849, true, false, false, false, false, "Jvc686Camera", 600),
   	            new Witness.Framework.Common.Galvaza.CameraModel(22, "JVC TK-676", 1389.90364851646, 49.0587880643891, -0.108694016722132, true, false, false, false, false, "Jvc676Camera", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(23, "Bosch Autodome 7000 Genetec", 1389.90364851646, 49.0587880643891, -0.108694016722132, false, false, false, false, false, "BoschAutodome7000Camera", 600, 20),
	            new Witness.Framework.Common.Galvaza.CameraModel(24, "Predator x30 HD", -1860.97650498054, 162.976907595996, -0.198710122788339, false, false, false, true, false, "Vision360Camera", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(25, "Predator HD ONVIF", -1860.97650498054, 162.976907595996, -0.198710122788339, false, true, false, true, true, "PredatorHDONVIFCamera", 600, 1){ MinTilt=-90, MaxTilt=90 },
                new Witness.Framework.Common.Galvaza.CameraModel(26, "Bosch MIC 7000 HD ONVIF", 14.725403373867, 0.559292215438328, -0.000820837034900275, false, false, false, true, false, "BoschMIC7000ONVIFCamera", 600, 1){ MinTilt=-58, MaxTilt=90, TiltOffset=-4f },
                new Witness.Framework.Common.Galvaza.CameraModel(27, "Generic ONVIF", -1860.97650498054, 162.976907595996, -0.198710122788339, false, true, false, true, true, "GenericONVIFCamera", 600, 1){ MinTilt=-90, MaxTilt=90 },
                // HIK Vision Calibrated
                new Witness.Framework.Common.Galvaza.CameraModel(28, "HIK Vision Dome x36", -10.497873726644, 1.40630512869615, -0.00189428754590877, false, false, false, false, false, "GenericHiKVisionCamera", 600, 230){ MinTilt=0, MaxTilt=90, TiltOffset=-45f, DelayMsecs=1600 },
	            new Witness.Framework.Common.Galvaza.CameraModel(29, "Centurion IP", -1860.97650498054, 162.976907595996, -0.198710122788339, false, false, false, true, false, "Vision360Camera", 600),
                new Witness.Framework.Common.Galvaza.CameraModel(30, "Silent Sentinel Aeron x30", 19.5786052819896, 0.422649964238506, -0.000470465656213174, false, false, false, false, false, "GenericONVIFCamera", 600, 1){ MinTilt=-180, MaxTilt=180, TiltFactor=-1, QueryPosition = false },
	            new Witness.Framework.Common.Galvaza.CameraModel(31, "AXIS P5635-E", -7.29407871960531, 0.465529368603308, -0.000493780748779605, false, false, false, false, false, "GenericONVIFCamera", 600){ MinTilt=0, TiltOffset=90f, QueryPosition = false },
                new Witness.Framework.Common.Galvaza.CameraModel(32, "Predator x30 HD Thermal", -1860.97650498054, 162.976907595996, -0.198710122788339, false, false, false, true, false, "Vision360Camera", 600, 0)
                {
                    CameraControlOptions = new List<ICameraControlOption>()
                    {
                        new CameraControlOption(){Index=1, Name="Thermal", ParentIndex=0},
                        new CameraControlOption(){Index=2, Name="Thermal x1", ParentIndex=1},
                        new CameraControlOption(){Index=3, Name="Thermal x2", ParentIndex=1},
                        new CameraControlOption(){Index=4, Name="Thermal x4", ParentIndex=1},
                        new CameraControlOption(){Index=5, Name="Do FFC", ParentIndex=1}
                        
                        
                    }
                },
                new Witness.Framework.Common.Galvaza.CameraModel(33, "MIC612 x36", 7235.08568334494, 210.140891191049, -0.359000450535579, true, false, true, true, false, "BoschMIC612Camera", 600, 100),
                new Witness.Framework.Common.Galvaza.CameraModel(34, "Honeywell HDZ302LIK", -8.03184919478851, 0.476194270634058, -0.000458511882620074, false, false, false, false, false, "GenericONVIFCamera", 600, 1){ MinTilt=-90, MaxTilt=90, QueryPosition = false }


            };
        }
    }

    /// <summary>
    /// A plain node of an option tree. In catalogue entry 32, option 1 has ParentIndex 0, which no
    /// option uses as its Index, and options 2 to 5 point back to option 1 through ParentIndex.
    /// </summary>
    public class CameraControlOption : ICameraControlOption, IMenuOption
    {
        public int Index { get; set; }
        public int ParentIndex { get; set; }
        public string Name { get; set; }
    }

}
