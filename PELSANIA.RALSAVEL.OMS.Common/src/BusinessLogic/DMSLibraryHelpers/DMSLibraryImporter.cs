/*
 * Forwards context setup and XML export and import requests to a document library that is loaded
 * at run time from the path in AdvancedOption.DMSLibraryAssemblyFilePath. Each public method gets
 * the exported type through GetDMSLibraryAPIDllExportedType, which in turn loads the assembly
 * through GetDMSLibraryAssembly, then finds a static method by name and invokes it with an
 * argument array. The assembly and type are looked up again on every call, and the singleton keeps
 * no other state. Calls need no set order in this code.
 */
using System;

using System.Data.SqlClient;
using System.Reflection;
using System.IO;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.DMSLibraryHelpers
{
    /// <summary>
    /// Calls into the external document library by reflection, so there is no compile-time
    /// reference to it. Every public call returns false or null on any failure and logs the
    /// exception.
    /// </summary>
    public class DMSLibraryImporter
    {
        /// <summary>
        /// The static field in this nested class creates the importer on first use of Instance, and
        /// the runtime's type initialization makes that creation thread-safe.
        /// </summary>
        class DMSLibraryImporterSingletonChild
        {
            private DMSLibraryImporterSingletonChild()
            { }

            internal static readonly DMSLibraryImporter ParentSingletonInstance = new DMSLibraryImporter();
        }

        public static DMSLibraryImporter Instance
        {
            get { return DMSLibraryImporterSingletonChild.ParentSingletonInstance; }
        }

        /// <summary>
        /// Private so that Instance is the only way to obtain an importer.
        /// </summary>
        private DMSLibraryImporter()
        { }


        /// <summary>
        /// The enum is cast to short to match the parameter type of
        /// SetRestrictedContextPropertiesEx, which puts it into the argument array unchanged, so
        /// the boxed value is a short and not the enum.
        /// </summary>
        public bool SetRestrictedContextProperties(
            string connectionStringServerName
            , string connectionStringDatabaseName
            , string connectionStringUserID
            , string connectionStringPassword
            , long databaseContextUserID
            , EnumWFProgram databaseContextWFProgramID
            )
        {
            // Fills every optional context value with placeholders: 0 for modes, -1 for IDs and
            // flags, null for strings.
            return SetRestrictedContextPropertiesEx(
                connectionStringServerName
                , connectionStringDatabaseName
                , connectionStringUserID
                , connectionStringPassword
                , databaseContextUserID
                , (short)databaseContextWFProgramID
                , 0
                , 0
                , 0
                , null
                , null
                , -1
                , -1
                , null
                , null
                , -1
                , -1
                , null
                , null
                , null
                , null
                , -1
                , -1
                , -1
                );
        }

        /// <summary>
        /// Mirrors the exported method's twenty-four parameters in the same order, because the
        /// argument array is built positionally from them.
        /// </summary>
        private bool SetRestrictedContextPropertiesEx(
            string connectionStringServerName
            , string connectionStringDatabaseName
            , string connectionStringUserID
            , string connectionStringPassword
            , long databaseContextUserID
            , short databaseContextWFProgramID
            , short databaseContextWFProgramOperatingSystemID
            , int windowStartupModeID
            , int mainViewModeID
            , string rootWorkingFolderDirectoryPath
            , string rootImportFolderDirectoryPath
            , long contextObjectFirmID
            , short contextObjectKindWFProgramID
            , string contextObjectKindTableName
            , string contextObjectKindIDColumnName
            , long contextObjectID
            , int contextObjectPrimitiveDocumentKindID
            , string contextObjectPrimitiveDocumentName
            , string contextObjectDescription
            , string contextObjectDateDateTimeTxt
            , string contextObjectTypeSignature
            , int contextObjectCorrection
            , int contextObjectEFacture
            , int contextObjectImageFacture
            )
        {
            // The result stays false unless Invoke actually returns true. A missing file, a
            // missing type, a missing method or a thrown exception all end in false.
            bool result = false;

            try
            {
                Type apiDllExportedType = GetDMSLibraryAPIDllExportedType();

                // Invoked as a static method, so the target argument is null. The argument order
                // and CLR types must match the exported signature exactly, because a wrong type
                // makes Invoke throw and the call returns false.
                MethodInfo setRestrictedContextPropertiesExMethod = apiDllExportedType.GetMethod("SetRestrictedContextPropertiesEx");
                // The returned object is unboxed to bool. If the exported method returned null or
                // another type, the cast throws, the catch runs and result stays false.
                result = (bool)setRestrictedContextPropertiesExMethod.Invoke(
                    null
                    , new object[] 
                                {
                                    connectionStringServerName
                                    , connectionStringDatabaseName
                                    , connectionStringUserID
                                    , connectionStringPassword
                                    , databaseContextUserID
                                    , databaseContextWFProgramID
                                    , databaseContextWFProgramOperatingSystemID
                                    , windowStartupModeID
                                    , mainViewModeID
                                    , rootWorkingFolderDirectoryPath
                                    , rootImportFolderDirectoryPath
                                    , contextObjectFirmID
                                    , contextObjectKindWFProgramID
                                    , contextObjectKindTableName
                                    , contextObjectKindIDColumnName
                                    , contextObjectID
                                    , contextObjectPrimitiveDocumentKindID
                                    , contextObjectPrimitiveDocumentName
                                    , contextObjectDescription
                                    , contextObjectDateDateTimeTxt
                                    , contextObjectTypeSignature
                                    , contextObjectCorrection
                                    , contextObjectEFacture
                                    , contextObjectImageFacture
                                });
            }
            catch (Exception exception)
            {
                LogEx.Instance.LogError(exception, "DMSLibraryImporter - SetRestrictedContextPropertiesEx - exception");
            }

            return result;
        }

        #region Export-Import

        /// <summary>
        /// Returns the exported method's string as is. Null comes back both when the call fails and
        /// when the library itself returns null, so callers cannot tell these two cases apart from
        /// the result.
        /// </summary>
        public string ExportXmlPrimitiveDocuments(
            string exportXmlParametersFilePath
            , string exportXmlResultDirectoryPath
            )
        {
            string result = null;

            try
            {
                Type apiDllExportedType = GetDMSLibraryAPIDllExportedType();

                MethodInfo exportXmlPrimitiveDocumentsMethod = apiDllExportedType.GetMethod("ExportXmlPrimitiveDocuments");
                result = (string)exportXmlPrimitiveDocumentsMethod.Invoke(
                    null
                    , new object[] 
                                {
                                    exportXmlParametersFilePath
                                    , exportXmlResultDirectoryPath
                                });
            }
            catch (Exception exception)
            {
                LogEx.Instance.LogError(exception, "DMSLibraryImporter - ExportXmlPrimitiveDocuments - exception");
            }

            return result;
        }

        /// <summary>
        /// idTransakcji arrives as decimal but is converted to a long for the exported call. The
        /// other numeric arguments are passed with their own types.
        /// </summary>
        public string ImportXmlPrimitiveDocuments(
            int idMKZrDanych
            , decimal idTransakcji
            , short prgkod
            , string importXmlParametersFilePath
            , string importXmlResultDirectoryPath
            )
        {
            string result = null;

            try
            {
                Type apiDllExportedType = GetDMSLibraryAPIDllExportedType();

                MethodInfo importXmlPrimitiveDocumentsMethod = apiDllExportedType.GetMethod("ImportXmlPrimitiveDocuments");
                // Convert.ToInt64 rounds a decimal to the nearest whole number, with halves going
                // to the even neighbour: 12.5 becomes 12 and 13.5 becomes 14. A value outside the
                // long range throws OverflowException, which is logged, and the method returns
                // null.
                result = (string)importXmlPrimitiveDocumentsMethod.Invoke(
                    null
                    , new object[] 
                                {
                                    idMKZrDanych
                                    , Convert.ToInt64(idTransakcji)
                                    , prgkod
                                    , importXmlParametersFilePath
                                    , importXmlResultDirectoryPath
                                });
            }
            catch (Exception exception)
            {
                LogEx.Instance.LogError(exception, "DMSLibraryImporter - ImportXmlPrimitiveDocuments - exception");
            }

            return result;
        }



        #endregion

        #region GetDMSLibraryAssembly



        /// <summary>
        /// Returns null when the library file is absent. The caller then fails on GetMethod, and
        /// that exception is logged.
        /// </summary>
        Type GetDMSLibraryAPIDllExportedType()
        {
            Type result = null;

            Assembly assembly = GetDMSLibraryAssembly();
            if (assembly != null)
            {
                // Assembly.GetType with a name returns null when no such type exists. The caller's
                // GetMethod then throws on the null type, so a wrong type name is also logged as
                // an exception.
                result = assembly.GetType("PELSANIA.RALSAVEL.DMS.Library.API.API_DllExported");
            }

            return result;
        }

        Assembly GetDMSLibraryAssembly()
        {
            Assembly result = null;

            // The path is read again on every call. File.Exists returns false for a null or empty
            // path, so an unset option gives a null assembly, the same as a missing file.
            string assemblyFilePath = AdvancedOption.DMSLibraryAssemblyFilePath;

            if (File.Exists(assemblyFilePath))
            {
                // LoadFile loads the assembly from this exact path; calling it again for the same
                // path returns the assembly that is already loaded.
                result = Assembly.LoadFile(assemblyFilePath);
            }

            return result;
        }
        #endregion

    }
}
