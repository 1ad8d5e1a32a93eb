/*
 * Registers the readers a server-level read needs, choosing them by the server's version number,
 * its IsSqlAzure property and two IsPropertySupported checks. FillReaders is the entry point and
 * acts only when the context's parent is a server. It hands off to FillServerReaders, which
 * creates two shared root readers (a d3 and a QsP) and then calls each Fill* helper in a fixed
 * sequence. Every helper builds readers, passes each one the Name of a root or of another reader
 * through Uf6, and adds it to the context with AddReader. GetServerModel separately supplies an
 * empty-named SqlServerModel for a location.
 */
using System;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using Devart.SytaTor.SourceControl;

namespace Ks
{
    /// <summary>
    /// Holds no fields. Each call creates fresh reader objects and reads every condition from the
    /// context it is given.
    /// </summary>
    internal class SqlServerReaderProvider
        : Devart.SytaTor.Repository.IServerReaderProvider
    {
        /// <summary>
        /// Returns a new SqlServerModel for the given location on each call, with Name set to an
        /// empty string through the DbObjectModel base type. No connection or reader is involved.
        /// </summary>
        public Devart.SytaTor.IDbObjectModel GetServerModel(Devart.SytaTor.ILocation instanceId)
        {
            Devart.SytaTor.DbObjectModels.SqlServer.SqlServerModel instance = new Devart.SytaTor.DbObjectModels.SqlServer.SqlServerModel(instanceId);
            ((Devart.SytaTor.DbObjectModels.DbObjectModel)instance).Name = string.Empty;


            return instance;
        }

        /// <summary>
        /// Has an empty body, so both arguments are ignored and all reader registration happens in
        /// FillReaders.
        /// </summary>
        public void PrepareReaders(Devart.SytaTor.IDataConnectionSupport connection, Devart.SytaTor.Repository.IServerReaderContext post)
        {
        }

        /// <summary>
        /// Only a context whose Parent has type Server gets readers. For any other parent type this
        /// returns without touching the context.
        /// </summary>
        public void FillReaders(Devart.SytaTor.Repository.IServerReaderContext context)
        {
            if (context.Parent.Type == Devart.SytaTor.DbObjectType.Server)
            {
                this.FillServerReaders(context);
            }
        }

        /// <summary>
        /// Unboxes the IsSqlAzure server property. If GetProperty returns null the cast throws
        /// NullReferenceException, and a non-bool value throws InvalidCastException. Many Fill*
        /// helpers call this, so such a value makes the whole fill fail.
        /// </summary>
        protected bool IsSqlAzure(Devart.SytaTor.Repository.IServerReaderContext post)
        {
            return (bool)post.ServerInfo.GetProperty("IsSqlAzure");
        }

        /// <summary>
        /// Virtual, so a subclass can replace the whole sequence. The yX reader is added first, and
        /// only when IsSqlAzure is false.
        /// </summary>
        protected virtual void FillServerReaders(Devart.SytaTor.Repository.IServerReaderContext context)
        {
            if (!IsSqlAzure(context))
            {
                Ks.yX invalidUsers = new yX();
                context.AddReader(invalidUsers);
            }

            // databaseSitem and database are the two roots, and database is given databaseSitem's
            // Name through Uf6. The helpers below pass one root or the other into Uf6 of the
            // readers they build; FillDatabaseObjectReaders, FillServiceBrokerReaders and
            // FillSecurityReaders take both.
            Ks.d3 databaseSitem = new Ks.d3();
            Ks.QsP database = new Ks.QsP();
            database.Uf6(databaseSitem.Name);

            // Both roots are added before any helper runs, so they come before every other reader
            // added in this method.
            context.AddReader(databaseSitem);
            context.AddReader(database);
            // The helpers add readers in exactly this call order. FillKeyReaders runs twice, once
            // per value of isAsymmetric, so when IsSqlAzure is false it contributes four readers.
            this.FillSql2016Readers(context, databaseSitem);
            this.FillUserReaders(context, databaseSitem);
            this.FillExtendedPropertyReaders(context, databaseSitem);
            this.FillKeyReaders(context, databaseSitem, true);
            this.FillKeyReaders(context, databaseSitem, false);
            this.FillLoginReaders(context, databaseSitem);
            FillAssemblyReaders(context, database);
            this.FillSchemaReaders(context, database);
            FillTableReaders(context, database);
            FillViewReaders(context, database);
            FillTableValuedFunctionReaders(context, database);
            FillFunctionReaders(context, database);
            FillDatabaseObjectTypeReaders(context, databaseSitem);
            this.FillDatabaseObjectReaders(context, databaseSitem, database);
            FillStorageReaders(context, database);
            this.FillStaticStructReaders(context, database);
            FillServiceBrokerReaders(context, databaseSitem, database);
            FillEventNotificationReaders(context, database);
            FillDatabaseScopedConfigurationReaders(context, databaseSitem);
            FillAuditSpecificationReaders(context, databaseSitem);
            FillDatabaseTriggerReaders(context, databaseSitem);
            FillExternalLibraryReaders(context, databaseSitem);
            FillServerRoleReaders(context, databaseSitem);
            FillUserDefinedTypeReaders(context, databaseSitem);
            FillSecurityReaders(context, databaseSitem, database);
            FillColumnMasterKeyReaders(context, databaseSitem);
            FillEncryptedColumnReaders(context, databaseSitem);
            FillPlanGuideReaders(context, databaseSitem);
        }

        /// <summary>
        /// Adds zk and FK, both from the d3 root's Name, only when IsSqlAzure is false and the
        /// version number is at least 13,000,000. IsSqlAzure is evaluated first, so the property is
        /// read even on older servers. Example: a non-Azure server at 12,000,000 gets nothing,
        /// while one at 13,000,000 gets both readers.
        /// </summary>
        protected void FillSql2016Readers(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            if (IsSqlAzure(repository) || repository.ServerInfo.ServerVersionNumber < 1.3e7)
            {
                return;
            }

            Ks.zk system = new zk();
            system.Uf6(database.Name);
            repository.AddReader(system);

            Ks.FK user = new FK();
            user.Uf6(database.Name);
            repository.AddReader(user);
        }

        /// <summary>
        /// Same pattern with the threshold 11,000,000. VsC gets the d3 root's Name and cs5 gets
        /// VsC's Name, and the two are always added together.
        /// </summary>
        protected void FillServerRoleReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 databaseInformationItem)
        {
            if (IsSqlAzure(repository) || repository.ServerInfo.ServerVersionNumber < 1.1e7)
            {
                return;
            }

            Ks.VsC userDefinedServerRoles = new VsC();
            userDefinedServerRoles.Uf6(databaseInformationItem.Name);
            repository.AddReader(userDefinedServerRoles);

            Ks.cs5 userDefinedServerRoleMembers = new cs5();
            userDefinedServerRoleMembers.Uf6(userDefinedServerRoles.Name);
            repository.AddReader(userDefinedServerRoleMembers);
        }

        /// <summary>
        /// Runs on every server, whatever IsSqlAzure says. UQ takes the d3 root's Name and ll takes
        /// UQ's Name.
        /// </summary>
        protected void FillUserReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            Ks.UQ users = new UQ();
            users.Uf6(database.Name);
            repository.AddReader(users);

            Ks.ll roleMembers = new ll();
            roleMembers.Uf6(users.Name);
            repository.AddReader(roleMembers);
        }

        /// <summary>
        /// isAsymmetric goes to both the Rj and C0 constructors, so each call makes a matching
        /// pair. C0 gets the Name of the Rj created in the same call, not the one from the other
        /// call. Nothing is added when IsSqlAzure is true.
        /// </summary>
        protected void FillKeyReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database, bool isAsymmetric)
        {
            if (IsSqlAzure(repository))
            {
                return;
            }

            Ks.Rj databaseKeyReader = new Rj(isAsymmetric);
            databaseKeyReader.Uf6(database.Name);
            repository.AddReader(databaseKeyReader);

            Ks.C0 databaseEncryptionKeyReader = new C0(isAsymmetric);
            databaseEncryptionKeyReader.Uf6(databaseKeyReader.Name);

            repository.AddReader(databaseEncryptionKeyReader);

        }

        /// <summary>
        /// iO and aN are added on every server, both from the QsP root's Name. The readers in the
        /// block below need a version number of 10,000,000 or more.
        /// </summary>
        protected void FillSchemaReaders(Devart.SytaTor.Repository.IServerReaderContext context, Ks.QsP database)
        {
            Ks.iO schemasReader = new iO();
            Ks.aN tableTypesReader = new aN();
            schemasReader.Uf6(database.Name);
            tableTypesReader.Uf6(database.Name);

            context.AddReader(schemasReader);
            context.AddReader(tableTypesReader);
            if (context.ServerInfo.ServerVersionNumber >= 1e7)
            {
                // hsX takes the QsP root's Name, and its Name goes to fsh, zs2, Es7 and Fs9. Fh is
                // built with UserTableType and takes zs2's Name. All six are added in creation
                // order.
                Ks.hsX externalResources = new hsX();
                Ks.fsh externalTables = new fsh();
                Ks.zs2 externalTableColumns = new zs2();
                Ks.Fh externalTableColumnExtendedProperties = new Fh(Devart.SytaTor.DbObjectType.UserTableType);
                Ks.Es7 externalDataSources = new Es7();
                Ks.Fs9 externalFileFormats = new Fs9();
                externalResources.Uf6(database.Name);
                externalTables.Uf6(externalResources.Name);
                externalTableColumns.Uf6(externalResources.Name);
                externalTableColumnExtendedProperties.Uf6(externalTableColumns.Name);
                externalDataSources.Uf6(externalResources.Name);
                externalFileFormats.Uf6(externalResources.Name);
                context.AddReader(externalResources);
                context.AddReader(externalTables);
                context.AddReader(externalTableColumns);
                context.AddReader(externalTableColumnExtendedProperties);
                context.AddReader(externalDataSources);
                context.AddReader(externalFileFormats);
                if (context.ServerInfo.ServerVersionNumber >= 1e7)
                {
                    // DsS takes fsh's Name and is added after the six readers above.
                    Ks.DsS externalTableExtendedProperties = new DsS();
                    externalTableExtendedProperties.Uf6(externalTables.Name);
                    context.AddReader(externalTableExtendedProperties);
                }
            }
        }

        /// <summary>
        /// Skipped when IsSqlAzure is true; otherwise Ns6 and OU both take the d3 root's Name.
        /// </summary>
        protected void FillLoginReaders(Devart.SytaTor.Repository.IServerReaderContext context, Ks.d3 database)
        {
            if (IsSqlAzure(context))
            {
                return;
            }
            Ks.Ns6 systemLogins = new Ns6();
            systemLogins.Uf6(database.Name);
            context.AddReader(systemLogins);

            Ks.OU databaseLogins = new OU();
            databaseLogins.Uf6(database.Name);
            context.AddReader(databaseLogins);
        }

        /// <summary>
        /// Adds three readers on every server: usB and qsi from the d3 root, and HsJ, built with
        /// false, from qsi's Name. usB and qsi are then handed to
        /// FillServerExtendedPropertyReaders, which may add a fourth.
        /// </summary>
        protected void FillExtendedPropertyReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            Ks.usB serverReader = new usB();
            serverReader.Uf6(database.Name);
            Ks.qsi extendedProperty = new qsi();
            extendedProperty.Uf6(database.Name);
            Ks.HsJ objectExtendedProperty = new HsJ(false);
            objectExtendedProperty.Uf6(extendedProperty.Name);
            repository.AddReader(serverReader);
            repository.AddReader(extendedProperty);
            repository.AddReader(objectExtendedProperty);
            FillServerExtendedPropertyReaders(repository, serverReader, extendedProperty);
        }

        /// <summary>
        /// Returns before adding anything when IsSqlAzure is true, which also skips
        /// FillEncryptionReaders at the end. Otherwise most readers take the d3 root's Name: csA
        /// takes the QsP root's, IP takes D5's and gsw takes Ds8's. xT is added only at version
        /// number 10,000,000 or above.
        /// </summary>
        protected void FillDatabaseObjectReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database, Ks.QsP databaseContent)
        {
            if (IsSqlAzure(repository))
            {
                return;
            }

            en schemaReader = new en();
            schemaReader.Uf6(database.Name);
            repository.AddReader(schemaReader);

            Ks.D5 assemblyReader = new D5();
            Ks.IP dependentAssemblyReader = new IP();
            dependentAssemblyReader.Uf6(assemblyReader.Name);
            assemblyReader.Uf6(database.Name);
            repository.AddReader(assemblyReader);
            repository.AddReader(dependentAssemblyReader);
            Ks.Ds8 xmlSchemaReader = new Ds8();
            Ks.gsw xmlNamespaceReader = new gsw();
            xmlSchemaReader.Uf6(database.Name);
            xmlNamespaceReader.Uf6(xmlSchemaReader.Name);
            repository.AddReader(xmlSchemaReader);
            repository.AddReader(xmlNamespaceReader);

            Ks.VsD fullTextCatalog = new VsD();
            fullTextCatalog.Uf6(database.Name);
            repository.AddReader(fullTextCatalog);

            Ks.ksN fullTextStopList = new ksN();
            fullTextStopList.Uf6(database.Name);
            repository.AddReader(fullTextStopList);
            Ks.csA serverAuditDatabaseSpecification = new csA();
            serverAuditDatabaseSpecification.Uf6(databaseContent.Name);
            repository.AddReader(serverAuditDatabaseSpecification);

            if (repository.ServerInfo.ServerVersionNumber >= 1e7)
            {
                Ks.xT evensessions = new xT();
                evensessions.Uf6(database.Name);
                repository.AddReader(evensessions);
            }
            // FillEncryptionReaders checks IsSqlAzure again itself, so a subclass calling it
            // directly gets the same guard.
            this.FillEncryptionReaders(repository, database);
        }

        /// <summary>
        /// All seven readers take the d3 root's Name and are added, in creation order, only after
        /// every one has been created.
        /// </summary>
        protected void FillEncryptionReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            if (IsSqlAzure(repository))
            {
                return;
            }

            Ks.xsF databaseCredential = new xsF();
            databaseCredential.Uf6(database.Name);
            Ks.MsK alwaysEncrypted = new MsK();
            alwaysEncrypted.Uf6(database.Name);
            Ks.Ws3 cmkCertificate = new Ws3();
            cmkCertificate.Uf6(database.Name);
            Ks.Dsk cmkAsymmetric = new Dsk();
            cmkAsymmetric.Uf6(database.Name);
            Ks.msM sensitivityClassification = new msM();
            sensitivityClassification.Uf6(database.Name);
            Ks.csd dataMaskingRule = new csd();
            dataMaskingRule.Uf6(database.Name);
            Ks.Os1 sqlDataWarehouseTable = new Os1();
            sqlDataWarehouseTable.Uf6(database.Name);

            repository.AddReader(databaseCredential);
            repository.AddReader(alwaysEncrypted);
            repository.AddReader(cmkCertificate);
            repository.AddReader(cmkAsymmetric);
            repository.AddReader(sensitivityClassification);
            repository.AddReader(dataMaskingRule);
            repository.AddReader(sqlDataWarehouseTable);
        }

        /// <summary>
        /// Two separate guards: the method returns first when IsSqlAzure is true, and ms0 is then
        /// added only at version number 9,000,000 or above.
        /// </summary>
        protected void FillDatabaseTriggerReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            if (IsSqlAzure(repository))
            {
                return;
            }
            if (repository.ServerInfo.ServerVersionNumber >= 9000000)
            {
                Ks.ms0 databaseTriggerReaderItem = new ms0();
                databaseTriggerReaderItem.Uf6(database.Name);
                repository.AddReader(databaseTriggerReaderItem);
            }
        }


        /// <summary>
        /// Adds the single asV reader from the QsP root's Name, with no version or IsSqlAzure
        /// check.
        /// </summary>
        protected void FillStorageReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.QsP database)
        {
            Ks.asV storageStruc = new asV();
            storageStruc.Uf6(database.Name);
            repository.AddReader(storageStruc);
        }

        /// <summary>
        /// Public, unlike its siblings. Adds kso from the QsP root only at version number
        /// 11,000,000 or more, with no IsSqlAzure check.
        /// </summary>
        public void FillStaticStructReaders(Devart.SytaTor.Repository.IServerReaderContext context, Ks.QsP database)
        {
            if (context.ServerInfo.ServerVersionNumber >= 1.1e7)
            {
                Ks.kso staticStructReader = new kso();
                staticStructReader.Uf6(database.Name);
                context.AddReader(staticStructReader);
            }
        }

        /// <summary>
        /// vsu takes the QsP root's Name, and every other reader here takes a Name from within this
        /// method. gq, ssv, hZ, gA, T1, QsE and Hb take vsu's Name; Fh and Vsj take ssv's; kL takes
        /// hZ's; ksb takes QsE's; m6 takes Hb's. The typed readers are built with
        /// DbObjectType.Table. FillViewReaders and FillTableValuedFunctionReaders reuse several of
        /// the same classes with other type values.
        /// </summary>
        protected void FillTableReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.QsP database)
        {
            Ks.vsu tableReader = new vsu();
            tableReader.Uf6(database.Name);
            repository.AddReader(tableReader);

            Ks.gq extendedPropertyTableReader = new gq(Devart.SytaTor.DbObjectType.Table);
            extendedPropertyTableReader.Uf6(tableReader.Name);
            repository.AddReader(extendedPropertyTableReader);

            Ks.ssv tableColumnReader = new ssv();
            tableColumnReader.Uf6(tableReader.Name);
            repository.AddReader(tableColumnReader);

            Ks.Fh extendedPropertyReader = new Fh(Devart.SytaTor.DbObjectType.Table);


            extendedPropertyReader.Uf6(tableColumnReader.Name);
            repository.AddReader(extendedPropertyReader);

            // Vsj is added only at version number 10,000,000 or above.
            if (repository.ServerInfo.ServerVersionNumber >= 1e7)
            {
                Ks.Vsj stretchTableColumnExtendedPropertiesReader = new Vsj(Devart.SytaTor.DbObjectType.Table);
                stretchTableColumnExtendedPropertiesReader.Uf6(tableColumnReader.Name);
                repository.AddReader(stretchTableColumnExtendedPropertiesReader);
            }

            // hZ and kL are added only when IsSqlAzure is false. The readers after this block are
            // still added on every server.
            if (!IsSqlAzure(repository))
            {
                Ks.hZ temporaryTableReader = new hZ(Devart.SytaTor.DbObjectType.Table);
                temporaryTableReader.Uf6(tableReader.Name);
                repository.AddReader(temporaryTableReader);

                Ks.kL extendedPropertyTemporaryTableReader = new kL(Devart.SytaTor.DbObjectType.Table);

                extendedPropertyTemporaryTableReader.Uf6(temporaryTableReader.Name);

                repository.AddReader(extendedPropertyTemporaryTableReader);
            }

            Ks.gA externalTableReader = new gA(Devart.SytaTor.DbObjectType.Table);

            externalTableReader.Uf6(tableReader.Name);

            repository.AddReader(externalTableReader);

            Ks.T1 externalTableColumnReader = new T1(Devart.SytaTor.DbObjectType.Table);
            externalTableColumnReader.Uf6(tableReader.Name);
            repository.AddReader(externalTableColumnReader);

            Ks.QsE indexReader = new QsE(Devart.SytaTor.DbObjectType.Table);
            indexReader.Uf6(tableReader.Name);
            repository.AddReader(indexReader);

            Ks.ksb indexColumnReader = new ksb(Devart.SytaTor.DbObjectType.Table);
            indexColumnReader.Uf6(indexReader.Name);
            repository.AddReader(indexColumnReader);

            Ks.Hb constraint = new Hb();
            constraint.Uf6(tableReader.Name);

            repository.AddReader(constraint);
            Ks.m6 checkConstraint = new m6();
            checkConstraint.Uf6(constraint.Name);
            repository.AddReader(checkConstraint);
        }

        /// <summary>
        /// Follows the table pattern with DbObjectType.View. rst takes the QsP root's Name; gq,
        /// QsE, xsH and hZ take rst's; ksb takes QsE's; Fh takes xsH's; kL takes hZ's. Unlike
        /// FillTableReaders there is no ssv, Vsj, gA, T1, Hb or m6 reader and no version check, and
        /// hZ and kL again depend on IsSqlAzure being false.
        /// </summary>
        protected void FillViewReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.QsP database)
        {
            Ks.rst viewReader = new rst();
            viewReader.Uf6(database.Name);
            repository.AddReader(viewReader);


            Ks.gq extendedPropertyViewReader = new gq(Devart.SytaTor.DbObjectType.View);
            extendedPropertyViewReader.Uf6(viewReader.Name);
            repository.AddReader(extendedPropertyViewReader);

            Ks.QsE indexReader = new QsE(Devart.SytaTor.DbObjectType.View);
            indexReader.Uf6(viewReader.Name);
            repository.AddReader(indexReader);

            Ks.ksb indexColumnReader = new ksb(Devart.SytaTor.DbObjectType.View);
            indexColumnReader.Uf6(indexReader.Name);
            repository.AddReader(indexColumnReader);

            Ks.xsH synonymReader = new xsH();
            synonymReader.Uf6(viewReader.Name);
            repository.AddReader(synonymReader);

            Ks.Fh extendedPropertySynonymReader = new Fh(Devart.SytaTor.DbObjectType.View);
            extendedPropertySynonymReader.Uf6(synonymReader.Name);
            repository.AddReader(extendedPropertySynonymReader);

            if (!IsSqlAzure(repository))
            {
                Ks.hZ temporaryViewReader = new hZ(Devart.SytaTor.DbObjectType.View);
                temporaryViewReader.Uf6(viewReader.Name);
                repository.AddReader(temporaryViewReader);

                Ks.kL extendedPropertyTemporaryViewReader = new kL(Devart.SytaTor.DbObjectType.View);

                extendedPropertyTemporaryViewReader.Uf6(temporaryViewReader.Name);

                repository.AddReader(extendedPropertyTemporaryViewReader);
            }
        }

        /// <summary>
        /// The parameter is typed ObjectReaderBase, unlike the d3 or QsP parameters of its siblings. The reader
        /// is added only when the version number is at least 9,000,000 and the server is not
        /// cloud-hosted.
        /// </summary>
        protected void FillColumnMasterKeyReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.ObjectReaderBase databaseContent)
        {

            // The version test comes first and || short-circuits, so IsSqlAzure is not read below
            // 9,000,000. FillServerReaders passes the d3 root here, so Yp takes that root's Name.
            if (repository.ServerInfo.ServerVersionNumber < 9000000 || IsSqlAzure(repository))
            {
                return;
            }
            Ks.Yp columnMasterKey = new Yp();
            columnMasterKey.Uf6(databaseContent.Name);
            repository.AddReader(columnMasterKey);
        }

        /// <summary>
        /// All seven readers are created first and then added in creation order. JS takes the QsP
        /// root's Name; v7, gq, hu, gA and T1 take JS's Name; Fh takes hu's. The typed readers use
        /// DbObjectType.TableValuedFunction, and nothing here depends on version or IsSqlAzure.
        /// </summary>
        protected void FillTableValuedFunctionReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.QsP database)
        {
            Ks.JS tableValuedFunction = new JS();
            tableValuedFunction.Uf6(database.Name);
            Ks.v7 tableValuedFunctionColum = new v7();
            tableValuedFunctionColum.Uf6(tableValuedFunction.Name);

            Ks.gq extendedTableValuedFunction = new gq(Devart.SytaTor.DbObjectType.TableValuedFunction);
            extendedTableValuedFunction.Uf6(tableValuedFunction.Name);

            Ks.hu tableValuedFunctionParameter = new hu();
            tableValuedFunctionParameter.Uf6(tableValuedFunction.Name);
            Ks.Fh extendedTableValuedFunctionParameter = new Fh(Devart.SytaTor.DbObjectType.TableValuedFunction);
            extendedTableValuedFunctionParameter.Uf6(tableValuedFunctionParameter.Name);

            Ks.gA externalTableValuedFunctions = new gA(Devart.SytaTor.DbObjectType.TableValuedFunction);
            externalTableValuedFunctions.Uf6(tableValuedFunction.Name);

            Ks.T1 externalTableValuedFunctionsColumns = new T1(Devart.SytaTor.DbObjectType.TableValuedFunction);
            externalTableValuedFunctionsColumns.Uf6(tableValuedFunction.Name);

            repository.AddReader(tableValuedFunction);
            repository.AddReader(tableValuedFunctionColum);
            repository.AddReader(extendedTableValuedFunction);
            repository.AddReader(tableValuedFunctionParameter);
            repository.AddReader(extendedTableValuedFunctionParameter);
            repository.AddReader(externalTableValuedFunctions);
            repository.AddReader(externalTableValuedFunctionsColumns);
        }

        /// <summary>
        /// One variable typed csx holds every reader, so zss, ssf, BsO and FsQ must be assignable
        /// to csx. All take the d3 root's Name. When IsSqlAzure is false, ten readers are added
        /// first (zss plus nine csx instances). The seven after the block are added on every
        /// server, giving 17 readers or 7.
        /// </summary>
        protected void FillDatabaseObjectTypeReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            Ks.csx databaseWithBroker;
            if (!IsSqlAzure(repository))
            {
                databaseWithBroker = new zss();
                databaseWithBroker.Uf6(database.Name);
                repository.AddReader(databaseWithBroker);

                databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.MessageType);
                databaseWithBroker.Uf6(database.Name);
                repository.AddReader(databaseWithBroker);

                databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.Contract);
                databaseWithBroker.Uf6(database.Name);
                repository.AddReader(databaseWithBroker);

                databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.Service);
                databaseWithBroker.Uf6(database.Name);
                repository.AddReader(databaseWithBroker);

                databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.RemoteServiceBinding);
                databaseWithBroker.Uf6(database.Name);
                repository.AddReader(databaseWithBroker);

                databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.Route);
                databaseWithBroker.Uf6(database.Name);
                repository.AddReader(databaseWithBroker);

                databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.FulltextCatalog);
                databaseWithBroker.Uf6(database.Name);
                repository.AddReader(databaseWithBroker);

                databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.AsymmetricKey);
                databaseWithBroker.Uf6(database.Name);
                repository.AddReader(databaseWithBroker);

                databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.SymmetricKey);
                databaseWithBroker.Uf6(database.Name);
                repository.AddReader(databaseWithBroker);

                databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.Certificate);
                databaseWithBroker.Uf6(database.Name);
                repository.AddReader(databaseWithBroker);
            }

            databaseWithBroker = new ssf();
            databaseWithBroker.Uf6(database.Name);
            repository.AddReader(databaseWithBroker);

            databaseWithBroker = new BsO();
            databaseWithBroker.Uf6(database.Name);
            repository.AddReader(databaseWithBroker);

            databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.Schema);
            databaseWithBroker.Uf6(database.Name);
            repository.AddReader(databaseWithBroker);

            databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.DatabasePrincipals);
            databaseWithBroker.Uf6(database.Name);
            repository.AddReader(databaseWithBroker);

            databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.Assembly);
            databaseWithBroker.Uf6(database.Name);
            repository.AddReader(databaseWithBroker);

            databaseWithBroker = new FsQ();
            databaseWithBroker.Uf6(database.Name);
            repository.AddReader(databaseWithBroker);

            databaseWithBroker = new csx(Devart.SytaTor.DbObjectType.XmlSchemaCollection);
            databaseWithBroker.Uf6(database.Name);
            repository.AddReader(databaseWithBroker);
        }

        /// <summary>
        /// Nsp takes the QsP root's Name, and wsT, As4 and Usy take Nsp's. All four are added after
        /// creation, on every server.
        /// </summary>
        protected void FillFunctionReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.QsP database)
        {
            Ks.Nsp function = new Nsp();
            function.Uf6(database.Name);
            Ks.wsT foreignKey = new wsT();
            foreignKey.Uf6(function.Name);
            Ks.As4 dmlTrigger = new As4();
            dmlTrigger.Uf6(function.Name);
            Ks.Usy extendedProperty = new Usy();
            extendedProperty.Uf6(function.Name);

            repository.AddReader(function);
            repository.AddReader(foreignKey);
            repository.AddReader(dmlTrigger);
            repository.AddReader(extendedProperty);
        }

        /// <summary>
        /// Mixes the two roots: C8 takes the QsP root's Name and zd takes the d3 root's. JsG takes
        /// C8's Name and vsn takes zd's. No version or IsSqlAzure check applies.
        /// </summary>
        protected void FillServiceBrokerReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database, Ks.QsP databaseContent)
        {
            Ks.C8 service = new C8();
            service.Uf6(databaseContent.Name);
            Ks.JsG serviceReferences = new JsG();
            serviceReferences.Uf6(service.Name);
            Ks.zd queue = new zd();
            queue.Uf6(database.Name);
            Ks.vsn queueInternalActivationReader = new vsn();
            queueInternalActivationReader.Uf6(queue.Name);
            repository.AddReader(service);
            repository.AddReader(serviceReferences);
            repository.AddReader(queue);
            repository.AddReader(queueInternalActivationReader);
        }

        /// <summary>
        /// Hse and Bw both take the QsP root's Name and are added on every server.
        /// </summary>
        protected void FillEventNotificationReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.QsP database)
        {
            Ks.Hse eventNotificationReader = new Hse();
            eventNotificationReader.Uf6(database.Name);
            Ks.Bw serverEventNotificationReader = new Bw();
            serverEventNotificationReader.Uf6(database.Name);
            repository.AddReader(eventNotificationReader);
            repository.AddReader(serverEventNotificationReader);
        }

        /// <summary>
        /// wE takes the d3 root's Name and is added on every server.
        /// </summary>
        protected void FillDatabaseScopedConfigurationReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            Ks.wE databaseScopedConfiguration = new wE();
            databaseScopedConfiguration.Uf6(database.Name);
            repository.AddReader(databaseScopedConfiguration);
        }

        /// <summary>
        /// Gated only on version number 10,000,000 or more; IsSqlAzure is not checked. oV takes the
        /// d3 root's Name and Lv takes oV's.
        /// </summary>
        protected void FillExternalLibraryReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            if (repository.ServerInfo.ServerVersionNumber >= 1e7)
            {
                Ks.oV externalLibrary = new oV();
                externalLibrary.Uf6(database.Name);
                repository.AddReader(externalLibrary);
                Ks.Lv externalLibraryFile = new Lv();
                externalLibraryFile.Uf6(externalLibrary.Name);
                repository.AddReader(externalLibraryFile);
            }
        }

        /// <summary>
        /// At version number 9,000,000 or above, adds four readers with no IsSqlAzure check. Bg and
        /// Cz take the d3 root's Name, lm takes Bg's and Br takes Cz's.
        /// </summary>
        protected void FillUserDefinedTypeReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            if (repository.ServerInfo.ServerVersionNumber >= 9000000)
            {
                Ks.Bg userDefinedType = new Bg();
                userDefinedType.Uf6(database.Name);
                repository.AddReader(userDefinedType);
                Ks.lm userDefinedTypeMethod = new lm();
                userDefinedTypeMethod.Uf6(userDefinedType.Name);
                repository.AddReader(userDefinedTypeMethod);
                Ks.Cz databaseDdlTrigger = new Cz();
                databaseDdlTrigger.Uf6(database.Name);
                repository.AddReader(databaseDdlTrigger);
                Ks.Br extendedPropertyDatabaseDdlTrigger = new Br();
                extendedPropertyDatabaseDdlTrigger.Uf6(databaseDdlTrigger.Name);
                repository.AddReader(extendedPropertyDatabaseDdlTrigger);
            }
        }

        /// <summary>
        /// Returns when IsSqlAzure is true or the version number is below 9,000,000. usZ and uy
        /// take the d3 root's Name and vsL takes usZ's. vsL is created second but added last, after
        /// uy.
        /// </summary>
        protected void FillAuditSpecificationReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            if (IsSqlAzure(repository))
            {
                return;
            }
            if (repository.ServerInfo.ServerVersionNumber < 9000000)
            {
                return;
            }
            Ks.usZ databaseAuditSpecification = new usZ();
            databaseAuditSpecification.Uf6(database.Name);
            Ks.vsL databaseAuditSpecificationDetailReader = new vsL();
            databaseAuditSpecificationDetailReader.Uf6(databaseAuditSpecification.Name);
            Ks.uy serverAuditSpecification = new uy();
            serverAuditSpecification.Uf6(database.Name);
            repository.AddReader(databaseAuditSpecification);
            repository.AddReader(serverAuditSpecification);
            repository.AddReader(databaseAuditSpecificationDetailReader);
        }

        /// <summary>
        /// Checks only the version number: below 9,000,000 nothing is added. Otherwise Ksc gets the
        /// QsP root's Name, even when IsSqlAzure is true.
        /// </summary>
        protected void FillAssemblyReaders(Devart.SytaTor.Repository.IServerReaderContext context, Ks.QsP database)
        {
            if (context.ServerInfo.ServerVersionNumber < 9000000)
            {
                return;
            }
            Ks.Ksc assembly = new Ksc();
            assembly.Uf6(database.Name);
            context.AddReader(assembly);
        }

        /// <summary>
        /// In this class it is called only from FillExtendedPropertyReaders, with that method's usB
        /// and qsi readers. When IsSqlAzure is false, msl gets two Uf6 calls, first with usB's Name
        /// and then with qsi's.
        /// </summary>
        protected void FillServerExtendedPropertyReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.usB server, Ks.qsi extendedProperty)
        {
            if (IsSqlAzure(repository))
            {
                return;
            }
            Ks.msl serverExtendedPropertyReader = new msl();
            serverExtendedPropertyReader.Uf6(server.Name);
            serverExtendedPropertyReader.Uf6(extendedProperty.Name);
            repository.AddReader(serverExtendedPropertyReader);
        }

        /// <summary>
        /// The version test comes first and || short-circuits, so below 9,000,000 IsSqlAzure is
        /// never read. Otherwise fifteen readers are created and then added in creation order. mF,
        /// AM, Uc, UR, d4, AC, Vo and qW take the d3 root's Name; asq, QG, AD, UI, X2, ya and fsa
        /// take the QsP root's.
        /// </summary>
        protected void FillSecurityReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database, Ks.QsP databaseContent)
        {
            if (repository.ServerInfo.ServerVersionNumber < 9000000 || IsSqlAzure(repository))
            {
                return;
            }
            Ks.mF certificate = new mF();
            certificate.Uf6(database.Name);
            Ks.AM asymmetricKey = new AM();
            asymmetricKey.Uf6(database.Name);
            Ks.asq symmetricKey = new asq();
            symmetricKey.Uf6(databaseContent.Name);
            Ks.QG databaseRole = new QG();
            databaseRole.Uf6(databaseContent.Name);
            Ks.AD databaseUser = new AD();
            databaseUser.Uf6(databaseContent.Name);
            Ks.UI databaseCertificateMember = new UI();
            databaseCertificateMember.Uf6(databaseContent.Name);
            Ks.X2 databaseRoleMember = new X2();
            databaseRoleMember.Uf6(databaseContent.Name);
            Ks.ya databaseRolePermission = new ya();
            databaseRolePermission.Uf6(databaseContent.Name);
            Ks.Uc assemblyFile = new Uc();
            assemblyFile.Uf6(database.Name);
            Ks.UR assemblyFileContent = new UR();
            assemblyFileContent.Uf6(database.Name);
            Ks.fsa databasePermission = new fsa();
            databasePermission.Uf6(databaseContent.Name);
            Ks.d4 synonym = new d4();
            synonym.Uf6(database.Name);
            Ks.AC type = new AC();
            type.Uf6(database.Name);
            Ks.Vo triggerableEvent = new Vo();
            triggerableEvent.Uf6(database.Name);
            Ks.qW partitionScheme = new qW();
            partitionScheme.Uf6(database.Name);

            repository.AddReader(certificate);
            repository.AddReader(asymmetricKey);
            repository.AddReader(symmetricKey);
            repository.AddReader(databaseRole);
            repository.AddReader(databaseUser);
            repository.AddReader(databaseCertificateMember);
            repository.AddReader(databaseRoleMember);
            repository.AddReader(databaseRolePermission);
            repository.AddReader(assemblyFile);
            repository.AddReader(assemblyFileContent);
            repository.AddReader(databasePermission);
            repository.AddReader(synonym);
            repository.AddReader(type);
            repository.AddReader(triggerableEvent);
            repository.AddReader(partitionScheme);
        }
        /// <summary>
        /// Gated on IsPropertySupported("SupportsEncryptedColumns"), not on version or IsSqlAzure.
        /// ServerInfo is cast to IPropertyProvider, so a ServerInfo that does not implement it
        /// throws InvalidCastException. We, eJ and Ri take the d3 root's Name, and Ri also gets the
        /// Names of We and eJ through two more Uf6 calls.
        /// </summary>
        protected void FillEncryptedColumnReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            if (!((Devart.Shell.IPropertyProvider)repository.ServerInfo).IsPropertySupported("SupportsEncryptedColumns"))
            {
                return;
            }
            Ks.We columnEncryptionKeyReader = new We();
            columnEncryptionKeyReader.Uf6(database.Name);
            Ks.eJ columnEncryptionKeyValueReader = new eJ();
            columnEncryptionKeyValueReader.Uf6(database.Name);

            Ks.Ri encryptedColumnReader = new Ri();
            encryptedColumnReader.Uf6(database.Name);
            repository.AddReader(columnEncryptionKeyReader);
            repository.AddReader(columnEncryptionKeyValueReader);

            repository.AddReader(encryptedColumnReader);
            encryptedColumnReader.Uf6(columnEncryptionKeyReader.Name);
            encryptedColumnReader.Uf6(columnEncryptionKeyValueReader.Name);
        }

        /// <summary>
        /// Same IsPropertySupported gate with the key "PlanGuide". When it passes, a single hsW
        /// reader takes the d3 root's Name.
        /// </summary>
        protected void FillPlanGuideReaders(Devart.SytaTor.Repository.IServerReaderContext repository, Ks.d3 database)
        {
            if (!((Devart.Shell.IPropertyProvider)repository.ServerInfo).IsPropertySupported("PlanGuide"))
            {
                return;
            }
            Ks.hsW planGuideReader = new hsW();
            planGuideReader.Uf6(database.Name);
            repository.AddReader(planGuideReader);
        }
    }
}
