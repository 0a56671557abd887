/*
 * Groups the indicator's scale settings into one shared object that owns a table of ScaleData
 * children keyed by scale name, with a single scale stored under #1. Create builds the shared
 * instance on the first call and returns that same instance afterwards; Dispose clears it so the
 * next Create builds a fresh one. Download, upload, load, dirty tracking, default reloading and
 * config export each fan out to every child and combine the results. Printing emits a section
 * header followed by the #1 scale's own report.
 */
namespace EVTADOR.Revolution.rev480.v311.Scale {
#region Using Directives
using System;
using System.Collections.Specialized;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev480.v311.Base;
#endregion

   public class ScaleDataCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable
   {
      #region Members.Constants
      public const int MAX_ATOD_COUNT = 1;
      public const int MAX_SCALES     = 1;
      #endregion

      #region Members
      /// <summary>
      /// Children keyed by scale key; filled once by CreateChildren during construction and read by
      /// every fan-out method.
      /// </summary>
      private Hashtable m_scales;
      #endregion

      #region Members.Statics.Constants.Xml Keys
      public const string SCALE_1_KEY      = "#1";
      #endregion

      #region Members.Statics
      /// <summary>
      /// Shared instance returned by Create; it is null until the first Create and becomes null
      /// again after Dispose.
      /// </summary>
      private static ScaleDataCollection m_singletonInstance;
      #endregion

      #region Methods.Protected.Overriden
      /// <summary>
      /// Stops at the first scale whose download fails and returns false; returns true when every
      /// scale succeeded or the table is empty.
      /// </summary>
      protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
      {
         foreach (ScaleData scaleData in m_scales.Values)
         {
            if (!scaleData.SendToIndicator(IndicatorComm, callbackFunc))
               return false;
         }
         return true;
      } /* SendToIndicatorImpl */
      #endregion

      #region Constructors
      /// <summary>
      /// Protected, so instances come only through Create or a subclass; the children are built
      /// right after the base constructor returns.
      /// </summary>
      protected ScaleDataCollection(XmlDocument xmlDoc, Indicator indicator) : 
         base(xmlDoc, "", indicator, 4) 
      {
         this.CreateChildren(xmlDoc, indicator);
      } /* Constructor */
      #endregion

      #region Methods.Protected.Overriden
      protected internal override string GetConfigData()
      {
         StringBuilder configData = new StringBuilder(MaxDataLength);

         foreach (ScaleData scaleData in m_scales.Values)
         {
            configData.Append(scaleData.GetConfigData());
         } /* foreach */
         
         return configData.ToString();
      } /* GetConfigData */

      /// <summary>
      /// With ignoreUploadErrors set, every scale is uploaded and each result is discarded, so the
      /// method returns true. Otherwise the one-argument overload is used, and the first failing
      /// scale ends the loop with false.
      /// </summary>
      protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
      {
         foreach (ScaleData scaleData in m_scales.Values)
         {
            if (ignoreUploadErrors)
            {
               scaleData.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
            }
            else
            {
               if (!scaleData.GetFromIndicator(IndicatorComm))
               {
                  return false;
               }
            }
         }

         return true;
      } /* GetFromIndicatorImpl */

      protected override void LoadImpl(ListDictionary dicConfig)
      {
         foreach (ScaleData scaleData in m_scales.Values)
         {
            scaleData.Load(dicConfig);
         }
      } /* LoadImpl */

      protected override void MarkAsNotDirtyImpl()
      {
         foreach (ScaleData scaleData in m_scales.Values)
         {
            scaleData.MarkAsNotDirty();
         }
      } /* MarkAsNotDirtyImpl */
      #endregion

      #region Methods
      private void CreateChildren(XmlDocument xmlDoc, Indicator indicator) 
      {
         m_scales = new Hashtable();

         // The single scale gets an empty command suffix, which is what its print header and
         // commands are built from.
         m_scales.Add(SCALE_1_KEY, new ScaleData(xmlDoc, indicator, ""));
      } /* CreateChildren */
      #endregion

      #region IChildPrint implementation
      string IChildPrint.GetPrintData(IPrintController pc)
      {
         StringBuilder printData = new StringBuilder(MaxPrintLength);

         printData.Append(pc.SectionToken + "Scales Configuration\r\n");

         IChildPrint childData = GetScaleData(SCALE_1_KEY);
         if ( childData != null ) 
            printData.Append( childData.GetPrintData(pc) );

         return printData.ToString();
      } /* GetPrintData */
      #endregion

      #region Singleton
      /// <summary>
      /// The arguments are used only on the first call; a later call with a different document or
      /// indicator still returns the instance built from the first ones.
      /// </summary>
      public static ScaleDataCollection Create(XmlDocument xmlDoc, Indicator indicator)
      {
         if ( m_singletonInstance == null )
         {
            m_singletonInstance = new ScaleDataCollection(xmlDoc, indicator);
         }
         return m_singletonInstance;
      } /* Create */
      #endregion

      #region Methods.Public
      // IDisposable implementation.
      public void Dispose() { m_singletonInstance = null; }

      public IEnumerator GetEnumerator()
      {
         return this.m_scales.Values.GetEnumerator();
      } /* GetEnumerator() */

      /// <summary>
      /// Returns null for an unknown key instead of throwing, which GetPrintData relies on before
      /// printing the child.
      /// </summary>
      public ScaleData GetScaleData(string scaleKey)
      {
         if (this.m_scales.Contains(scaleKey))
            return this.m_scales[scaleKey] as ScaleData;
         else
            return null;
      } /* GetScaleData */

      public override bool IsDirty
      {
         get
         {
            bool isDirty = false;
            foreach (ScaleData scaleData in m_scales.Values)
            {
               // || short-circuits, so once one child reports dirty, the remaining children's
               // IsDirty is not read; with no children the result stays false.
               isDirty = isDirty || scaleData.IsDirty;
            }

            return isDirty;
         }
      } /* IsDirty */

      public void ReloadDefaults()
      {
         // The foreach casts each child to IReloadDefaults, so every stored child must implement
         // that interface.
         foreach (IReloadDefaults scaleData in m_scales.Values)
         {
            scaleData.ReloadDefaults();
         }
      } /* ReloadDefaults */
      #endregion

   } /* ScaleDataCollection */
} /* EVTADOR.Revolution.rev480.Scale namespace */
