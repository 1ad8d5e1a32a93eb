/*
 * Decides whether a type may be granted a license, returning a PendingLicense on acceptance and
 * null on refusal, and also serves side modes chosen by flags: building an encrypted activation
 * request, applying an activation response, verifying a blob, or extracting its payload. The main
 * path decrypts built-in settings from a manifest resource and loads persisted usage counters. It
 * then searches for a license in the caller's blob, the LicenseContext saved key or files beside
 * it, embedded assembly resources and files on disk. Every candidate goes through the same chain:
 * decrypt, bdv/bdy, CheckUsage, binding, activation and server checks. An accepted license is
 * merged into the built-in settings, limits are published to the LicenseHelper singleton, usage
 * counters are updated and stored, and expiry decides between refusal, termination and
 * registration. ResourceTable and ResourceNames cache the outcome per assembly full name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using bn;
using cs;
using DdGnuRYf5vBXuLAvyd;
using ffvZUoZFhHqYxgHUm2;
using mLMOULRLDW79N28u3G;
using N6tHBsAkIN0Lh000tI;
using p;
using YG1SQsDW5cY8WOsMVQ;

namespace Licensing
{
    internal partial class ApplicationLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// The mode flags are tested in the order createRequest, applyActivation, verifyOnly,
        /// extractPayload, fromLicenseData, so an earlier one that returns wins. createRequest and
        /// applyActivation return before the built-in settings are checked, while verifyOnly and
        /// extractPayload return after those checks. silent skips the cache, the usage loading and
        /// the LicenseContext saved key, and turns the early failures into plain null returns. With
        /// fromLicenseData, silent returns a PendingLicense carrying the verified settings without
        /// any usage checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal License CreateLicense(LicenseContext context, Type type, object instance, bool reserved, bool fromLicenseData, bool createRequest, bool applyActivation, string activationData, string licenseFilePath, byte[] licenseData, bool silent, bool verifyOnly, bool extractPayload)
        {
            // ownType's assembly is the one whose cache entry and references are consulted below,
            // and whose folder replaces the application token in disk search paths. savedKeyType
            // is the key type used for LicenseContext saved license keys.
            Type ownType = ResolveType(33554598);
            Type savedKeyType = ResolveType(33554591);

            // Runs first on every path, silent ones included.
            Bootstrapper.SLV0fFIsptsZtjvFft17();
            if (!silent)
            {
                // Non-silent calls set the LicenseHelper flag and call avz(false) before any
                // lookup, so both happen even when a cached result is returned just below.
                LicenseHelper.hxHDUZKqAc = true;
                avz(false);
                // Only a plain license request consults the per-assembly cache; any mode flag
                // always forces fresh work.
                if (!fromLicenseData && !createRequest && !applyActivation && !verifyOnly && !extractPayload)
                {
                    // Failures inside the lookup, such as a cast error on a cached value, are
                    // swallowed, and the full check then runs.
                    try
                    {
                        // ResourceNames holds the PendingLicense handed out for an assembly full
                        // name, and ResourceTable holds whether it was granted. RegisterLicense
                        // and the usage pass below store true in ResourceTable. A false entry
                        // yields null without any recheck.
                        if (ResourceNames[type.Assembly.FullName] != null)
                        {
                            if (!(bool)ResourceTable[type.Assembly.FullName])
                                return null;
                            return (PendingLicense)ResourceNames[type.Assembly.FullName];
                        }
                        // When the type's assembly has no entry but ownType's assembly does, that
                        // cached result is reused for any assembly that ownType's assembly
                        // references. Full names are compared, so a version difference means no
                        // match.
                        if (ResourceNames[ownType.Assembly.FullName] != null)
                        {
                            AssemblyName[] references = ownType.Assembly.GetReferencedAssemblies();
                            for (int index = 0; index < references.Length; index++)
                            {
                                if (type.Assembly.GetName().FullName == references[index].FullName)
                                {
                                    if (!(bool)ResourceTable[ownType.Assembly.FullName])
                                        return null;
                                    return (PendingLicense)ResourceNames[ownType.Assembly.FullName];
                                }
                            }
                        }
                        else
                        {
                            // With no cache entry for ownType's assembly, type is switched to
                            // ownType when ownType's assembly lists its own full name among its
                            // references. Later cache writes and the awe/awl calls then use
                            // ownType.
                            AssemblyName[] references = ownType.Assembly.GetReferencedAssemblies();
                            for (int index = 0; index < references.Length; index++)
                            {
                                if (ownType.Assembly.GetName().FullName == references[index].FullName)
                                {
                                    type = ownType;
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // settings starts empty and is filled by bdv/bdy from the decrypted built-in resource.
            // It is the base configuration that a found license later overrides.
            LicenseSettings settings = new LicenseSettings();
            new PendingLicense(this, "");
            BinaryReader resourceReader = null;
            byte[] decrypted = new byte[0];
            byte[] raw = new byte[0];
            // A missing settings resource leaves raw empty: it does not decrypt, and the
            // signature check below refuses it.
            try
            {
                // The built-in settings blob is a manifest resource of the assembly resolved from
                // a token, named by CryptoHelper.arc(578). The whole stream is read into raw.
                resourceReader = new BinaryReader(ResolveType(33554592).Assembly.GetManifestResourceStream(CryptoHelper.arc(578)));
                resourceReader.BaseStream.Position = 0L;
                raw = resourceReader.ReadBytes((int)resourceReader.BaseStream.Length);
            }
            catch (Exception)
            {
            }

            // Placeholder key material.
            KeyBytes = new byte[32];
            IvBytes = new byte[16];

            // Non-silent calls make sure the data folder exists before any usage store is touched.
            // That folder is the common application data path with the LicenseStrings.ays suffix,
            // and a creation failure is ignored.
            if (!silent)
            {
                try
                {
                    string dataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + LicenseStrings.ays;
                    if (!Directory.Exists(dataDirectory))
                        Directory.CreateDirectory(dataDirectory);
                }
                catch
                {
                }
            }

            // Builds an activation request. ProductName is blanked so the usage stores read and
            // written here are the ones used when it is empty. A random bak is drawn and saved
            // with awl. The request text is activationData, or the awy string when that is empty,
            // followed by the decimal bak. It is encrypted and published as Base64 in
            // ClientRegistry.BZ7DOVGpAp. The call always returns null, and ProductName is restored
            // either way.
            if (createRequest)
            {
                string savedName = ProductName;
                ProductName = "";
                try
                {
                    BuildFormattedKey(true);
                    UsageState requestState = null;
                    awc(ref requestState, null, true);
                    awe(ref requestState, type, null);
                    awj(ref requestState, null, true);
                    if (requestState == null)
                        requestState = new UsageState();
                    // Seeding from Environment.TickCount varies bak between runs. The lower bound
                    // of 10000000 keeps bak at eight digits or more and never zero, which matters
                    // because zero means no pending request to the activation path and the usage
                    // pass.
                    SeedRandom(Environment.TickCount);
                    requestState.bak = NextRandomRange(10000000, 2147483646);
                    awl(ref requestState, type, true, null);
                    SymmetricAlgorithm algorithm = CryptoHelper.aqz();
                    algorithm.Mode = CipherMode.CBC;
                    ICryptoTransform encryptor = algorithm.CreateEncryptor(KeyBytes, IvBytes);
                    MemoryStream output = new MemoryStream();
                    CryptoStream cryptoStream = new CryptoStream(output, encryptor, CryptoStreamMode.Write);
                    byte[] requestBytes;
                    // Example: text "ABC" and bak 12345678 encrypt the ASCII bytes of
                    // "ABC12345678". A null activationData throws here and ends in the catch
                    // below, still returning null.
                    if (activationData.Length > 0)
                        requestBytes = Encoding.ASCII.GetBytes(activationData + requestState.bak.ToString());
                    else
                        requestBytes = Encoding.ASCII.GetBytes(awy(true, true, true, true, true, true) + requestState.bak.ToString());
                    cryptoStream.Write(requestBytes, 0, requestBytes.Length);
                    cryptoStream.FlushFinalBlock();
                    byte[] encrypted = output.ToArray();
                    ClientRegistry.BZ7DOVGpAp = Convert.ToBase64String(encrypted);
                    output.Close();
                    cryptoStream.Close();
                }
                catch
                {
                }
                ProductName = savedName;
                return null;
            }

            // Applies an activation response. The stored bak, read through awc/awe/awj, is the
            // pending request number. The Base64 response in activationData is decrypted and read
            // as UTF-16 text. If that text contains the decimal bak, bak is cleared to zero and
            // stored, which ends the pending state that the usage pass below reports as tampering.
            if (applyActivation)
            {
                string savedName = ProductName;
                ProductName = "";
                try
                {
                    BuildFormattedKey(true);
                    UsageState activationState = null;
                    awc(ref activationState, null, true);
                    awe(ref activationState, type, null);
                    awj(ref activationState, null, true);
                    // A zero bak means no request is pending, so a PendingLicense is returned at
                    // once. If no store produced a state, activationState is null, the access
                    // throws, and the catch returns null.
                    if (activationState.bak == 0)
                        return new PendingLicense(this, "");
                    byte[] response = DecryptBlock(Convert.FromBase64String(activationData));
                    string responseText = Encoding.Unicode.GetString(response, 0, response.Length);
                    // IndexOf is a substring test, so bak 12345678 is accepted anywhere in the
                    // decrypted text, for example inside "OK:12345678".
                    if (responseText != null && responseText.Length > 0 && responseText.IndexOf(activationState.bak.ToString()) >= 0)
                    {
                        activationState.bak = 0;
                        awl(ref activationState, type, true, null);
                        ProductName = savedName;
                        return new PendingLicense(this, "");
                    }
                    ProductName = savedName;
                    return null;
                }
                catch
                {
                    ProductName = savedName;
                    return null;
                }
            }

            // Decrypts the built-in settings. Any exception here, including Close on a reader that
            // was never created, returns null when silent. Otherwise decrypted stays empty and the
            // bdv gate below fails.
            try
            {
                decrypted = DecryptBlock(raw);
                resourceReader.Close();
            }
            catch (Exception)
            {
                if (silent)
                    return null;
            }
            // The three gates on the built-in settings are bdv, then bdy, then bbt being true. Any
            // failure gives null, and outside silent mode it also attempts to end the process
            // through TryTerminate.
            if (!settings.bdv(decrypted))
            {
                if (silent)
                    return null;
                TryTerminate();
                return null;
            }
            if (!settings.bdy(decrypted))
            {
                if (!silent)
                    TryTerminate();
                return null;
            }
            if (!settings.bbt)
            {
                if (!silent)
                    TryTerminate();
                return null;
            }
            // Only the first non-silent call sets the refresh timing, with RetryCount -1 marking
            // it unset. bdq is multiplied by 1000 because RetryCount later serves as a Timer due
            // time in milliseconds: bdq 30 gives 30000 ms. CurrentStatus is replaced on every
            // non-silent call.
            if (!silent)
            {
                CurrentStatus = settings;
                if (RetryCount == -1)
                {
                    RetryCount = settings.bdq * 1000;
                    IsOnline = settings.bdp;
                }
            }
            // With bbo set, bbq becomes ProductVersion. The second usage pass and accepted
            // licenses later use it as ProductName, which selects their stores.
            if (settings.bbo)
                ProductVersion = settings.bbq;

            // verifyOnly decrypts licenseData and answers by bdv alone, without bdy or any usage,
            // binding or server check. If decryption or bdv throws, control falls through to the
            // steps below instead of returning.
            if (verifyOnly)
            {
                try
                {
                    byte[] checkedData = DecryptBlock(licenseData);
                    return settings.bdv(checkedData) ? new PendingLicense(this, "") : null;
                }
                catch
                {
                }
            }

            // extractPayload expects decrypted data laid out as a 4-byte length n, then n
            // signature bytes, then the body. The body length is the total minus 4 minus n: 182
            // bytes with n = 128 give a 50-byte body. The body is published in
            // SharedState.bi8DyNP0Qx.
            if (extractPayload)
            {
                try
                {
                    byte[] plain = DecryptBlock(licenseData);
                    MemoryStream plainStream = new MemoryStream(plain);
                    BinaryReader plainReader = new BinaryReader(plainStream);
                    plainStream.Position = 0L;
                    byte[] signature = plainReader.ReadBytes(plainReader.ReadInt32());
                    byte[] body = plainReader.ReadBytes((int)(plainStream.Length - 4L - signature.Length));
                    plainReader.Close();
                    SharedState.bi8DyNP0Qx = body;
                    return new PendingLicense(this, "");
                }
                catch
                {
                }
            }

            try
            {
                // Outside silent mode, the license-related fields of the built-in settings are
                // reset to fixed values before the search. An accepted license later overwrites
                // most of them with its own values, and bbw 28 and bby 5 stay as set here.
                if (!silent)
                {
                    settings.bbu = "";
                    settings.bbw = 28;
                    settings.bbv = false;
                    settings.bby = 5;
                    settings.bbz = 0;
                    settings.bbd = false;
                    settings.bbi = false;
                    settings.bbs = false;
                    settings.bbt = false;
                    settings.bbe = false;
                    settings.bbh = false;
                }
            }
            catch
            {
            }

            // license is the accepted candidate. lastSettings is the last candidate that passed
            // bdv/bdy, even if it was later rejected, and its server and bdt entries are published
            // when nothing is accepted. The bool flags record why candidates failed and choose the
            // status reported after the search. activationStatus keeps the kind from the last
            // failed CheckActivation.
            LicenseSettings license = null;
            LicenseSettings lastSettings = null;
            bool serverConfirmed = false;
            bool usageTampered = false;
            bool invalidLicense = false;
            bool hardwareMismatch = false;
            bool activationFailed = false;
            UsageState usage = null;
            LicenseMessageKind activationStatus = LicenseMessageKind.Valid;

            // With none of the limit flags bcd, bcb, bcf, bch, bcj, bcl and bcn set, there is
            // nothing to enforce, so the type is registered at once and the license search is
            // skipped.
            if (!settings.bcd && !settings.bcb && !settings.bcf && !settings.bch && !settings.bcj && !settings.bcl && !settings.bcn)
                return RegisterLicense(type);

            // The assembly is marked granted in the cache before the search. Any later plain call
            // for the same assembly, including one made while this search runs, therefore gets the
            // cached PendingLicense.
            if (!silent)
            {
                ResourceTable[type.Assembly.FullName] = true;
                ResourceNames[type.Assembly.FullName] = new PendingLicense(this, "");
                LicenseHelper.xknI034DBa().FUYQLQgecS(LicenseStorageKind.Inbuilt);
                BuildFormattedKey(true);
                try
                {
                    // RngStateA serves as the pass counter. Pass 0 uses an empty ProductName, pass
                    // 1 uses ProductVersion, and pass 1 runs only when bbo is set. After the loop,
                    // usage holds the state from the last pass that ran.
                    RngStateA = 0u;
                    while (RngStateA < 2u)
                    {
                        if (RngStateA > 0u && !settings.bbo)
                            break;
                        usage = null;
                        ProductName = RngStateA != 0u ? ProductVersion : "";
                        BuildFormattedKey(true);
                        UsageState backupState = null;
                        UsageState primaryState = null;
                        UsageState secondaryState = null;
                        ulong newestCounter = 0ul;
                        bool rewrite = false;
                        // Of the awc stores ayp and ayr, the one with the larger baj wins, and a
                        // winning ayr marks the stores for rewriting. Of the awj stores ays and
                        // ayt, the newer wins, and a newer ayt also forces a rewrite. The awj
                        // winner replaces usage only with a strictly larger baj. Example: ayp 5,
                        // ayr 7, ays 6 makes usage the ayr state with rewrite set, and ays loses
                        // because 6 is not above 7.
                        awc(ref usage, LicenseStrings.ayp, true);
                        if (usage != null)
                            newestCounter = usage.baj;
                        awc(ref backupState, LicenseStrings.ayr, true);
                        if (backupState != null && backupState.baj > newestCounter)
                        {
                            rewrite = true;
                            usage = backupState;
                            newestCounter = usage.baj;
                        }
                        awj(ref primaryState, LicenseStrings.ays, true);
                        awj(ref secondaryState, LicenseStrings.ayt, true);
                        if (secondaryState != null)
                        {
                            if (primaryState == null)
                            {
                                primaryState = secondaryState;
                            }
                            else if (secondaryState.baj > primaryState.baj)
                            {
                                primaryState = secondaryState;
                                rewrite = true;
                            }
                        }
                        if (primaryState != null && primaryState.baj > newestCounter)
                            usage = primaryState;
                        // awe is applied to the chosen state before the optional rewrite. awl then
                        // writes that state back when any copy was stale, and a missing state
                        // becomes a fresh UsageState.
                        awe(ref usage, type, null);
                        if (rewrite)
                            awl(ref usage, type, true, null);
                        if (usage == null)
                            usage = new UsageState();
                        // A nonzero bak on the unnamed pass is an activation request that was
                        // never answered, since only the activation path sets it back to zero. The
                        // run is then reported as UsageTampered on all three status channels, the
                        // assembly stays marked granted, and the license search below is skipped.
                        if (RngStateA == 0u && usage.bak > 0)
                        {
                            LicenseHelper.xknI034DBa().TqnQlEZkWX(LicenseMessageKind.UsageTampered);
                            LicenseHelper.xknI034DBa().bVUQ3A8ruY(LicenseMessageKind.UsageTampered);
                            LicenseHelper.xknI034DBa().RZ1Qffm89x(LicenseMessageKind.UsageTampered);
                            usageTampered = true;
                            ResourceTable[type.Assembly.FullName] = true;
                            ResourceNames[type.Assembly.FullName] = new PendingLicense(this, "");
                        }
                        RngStateA++;
                    }
                }
                catch
                {
                }
            }

            // The search runs only when no unanswered activation request was found; otherwise
            // license stays null.
            if (!usageTampered)
            {
                byte[] savedKey = new byte[0];
                // The LicenseContext saved key is consulted only outside silent mode and when bcp
                // is set, and only at run time. The key saved without an assembly is tried first,
                // then the key saved for each loaded assembly in turn. The first non-empty Base64
                // text is decoded.
                if (context != null && !silent && settings.bcp)
                {
                    try
                    {
                        if (context.UsageMode == LicenseUsageMode.Runtime)
                        {
                            string savedText = context.GetSavedLicenseKey(savedKeyType, null);
                            if (savedText == null || savedText.Length == 0)
                            {
                                Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
                                for (int index = 0; index < loadedAssemblies.Length; index++)
                                {
                                    string candidateText = context.GetSavedLicenseKey(savedKeyType, loadedAssemblies[index]);
                                    if (candidateText != null && candidateText.Length > 0)
                                    {
                                        savedText = candidateText;
                                        break;
                                    }
                                }
                            }
                            if (savedText != null && savedText.Length > 0)
                                savedKey = Convert.FromBase64String(savedText);
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        // With no saved key, three paths are derived from the hex hash of
                        // CryptoHelper.arc(718): a license file, a fallback file and a check file.
                        // The license file is used unless the check file holds exactly two lines
                        // and the CryptoHelper.ara hash of the file named on line one differs from
                        // line two. The fallback is read only when the license file does not
                        // exist, not when it is refused. Whichever file is read is stored back
                        // into the LicenseContext.
                        if (savedKey.Length == 0)
                        {
                            string hash = HashToHexString(CryptoHelper.arc(718));
                            string licensePath = BuildLicenseMessage(hash);
                            string fallbackPath = BuildTempFileName(hash);
                            string checkPath = BuildErrorMessage(hash);
                            if (File.Exists(licensePath))
                            {
                                bool useFile = true;
                                try
                                {
                                    if (File.Exists(checkPath))
                                    {
                                        string[] checkLines = File.ReadAllLines(checkPath);
                                        if (checkLines != null && checkLines.Length == 2 && File.Exists(checkLines[0]))
                                        {
                                            string actualHash = Convert.ToBase64String(CryptoHelper.ara(File.ReadAllBytes(checkLines[0])));
                                            if (actualHash != checkLines[1])
                                                useFile = false;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                if (useFile)
                                {
                                    savedKey = ReadAllBytes(licensePath);
                                    context.SetSavedLicenseKey(savedKeyType, Convert.ToBase64String(savedKey));
                                }
                            }
                            else if (File.Exists(fallbackPath))
                            {
                                savedKey = ReadAllBytes(fallbackPath);
                                context.SetSavedLicenseKey(savedKeyType, Convert.ToBase64String(savedKey));
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // licenseFilePath wins when it is non-empty; otherwise the caller's licenseData is
                // used. A null array becomes empty, so nothing is tried. This source reports
                // status through the disk channel, and a silent call always ends in null here
                // unless it returned earlier.
                if (fromLicenseData)
                {
                    byte[] licenseBytes = new byte[0];
                    if (licenseFilePath.Length > 0)
                    {
                        try
                        {
                            licenseBytes = ReadAllBytes(licenseFilePath);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        licenseBytes = licenseData;
                    }
                    if (licenseBytes == null)
                        licenseBytes = new byte[0];

                    if (licenseBytes.Length > 0)
                    {
                        LicenseSettings fileSettings = new LicenseSettings();
                        decrypted = new byte[0];
                        try
                        {
                            raw = licenseBytes;
                            decrypted = DecryptBlock(raw);
                        }
                        catch
                        {
                            if (silent)
                                return null;
                            decrypted = new byte[0];
                        }
                        if (decrypted.Length > 0)
                        {
                            // The candidate must pass the same bdv and bdy checks as the built-in
                            // settings. A failure records InvalidLicense on the disk channel and
                            // leaves license null.
                            if (!fileSettings.bdv(decrypted) || !fileSettings.bdy(decrypted))
                            {
                                if (silent)
                                    return null;
                                SetStatus(false, LicenseMessageKind.InvalidLicense);
                                invalidLicense = true;
                            }
                            else
                            {
                                bool accepted = true;
                                try
                                {
                                    // In silent mode the verified settings are returned through
                                    // esHceZsdiH of a PendingLicense built with null arguments.
                                    // This happens before the usage, binding, activation and
                                    // server checks.
                                    if (silent)
                                    {
                                        PendingLicense pending = new PendingLicense(null, null);
                                        pending.esHceZsdiH = fileSettings;
                                        return pending;
                                    }
                                    lastSettings = fileSettings;
                                    // CheckUsage covers run-time or design-time eligibility and
                                    // the hardware check. After it, the candidate is bound to
                                    // loaded assemblies, then activation is checked when bbe is
                                    // set, then the server when bbd is set. Each step runs only if
                                    // all earlier ones accepted, and any failure sets license back
                                    // to null.
                                    accepted = CheckUsage(context, fileSettings, false, ref hardwareMismatch);
                                    if (accepted)
                                        license = fileSettings;
                                }
                                catch
                                {
                                    if (silent)
                                        return null;
                                }
                                if (silent)
                                    return null;

                                if (accepted)
                                {
                                    bool matched = false;
                                    try
                                    {
                                        matched = MatchesLoadedAssembly(license);
                                    }
                                    catch
                                    {
                                    }
                                    if (!matched)
                                        license = null;
                                    if (license == null)
                                    {
                                        SetStatus(false, LicenseMessageKind.InvalidLicense);
                                        invalidLicense = true;
                                    }
                                }
                                try
                                {
                                    if (accepted && license != null && fileSettings.bbe)
                                    {
                                        LicenseMessageKind kind = LicenseMessageKind.Valid;
                                        // CheckActivation is given the caller's licenseData array.
                                        // On failure, the reported kind is kept in
                                        // activationStatus for the final status report.
                                        if (!CheckActivation(settings, fileSettings, licenseData, ref kind))
                                        {
                                            SetStatus(false, kind);
                                            activationStatus = kind;
                                            activationFailed = true;
                                            accepted = false;
                                            license = null;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                if (accepted && license != null && fileSettings.bbd)
                                {
                                    if (!ValidateOnServer(settings, fileSettings, licenseData, usage, false, ref serverConfirmed))
                                    {
                                        accepted = false;
                                        license = null;
                                    }
                                }
                                // On acceptance, the raw encrypted bytes become Payload.
                                // ProductName follows the license's own bbo/bbq pair or falls back
                                // to ProductVersion, and the storage kind becomes HDD.
                                if (license != null)
                                {
                                    Payload = licenseBytes;
                                    ProductName = license.bbo ? license.bbq : ProductVersion;
                                    SetStatus(false, LicenseMessageKind.Valid);
                                    LicenseHelper.xknI034DBa().FUYQLQgecS(LicenseStorageKind.HDD);
                                }
                            }
                        }
                    }
                    if (silent)
                        return null;
                }
                else
                {
                    // The LicenseContext saved key is tried first when one was found. Its statuses
                    // go to the external channel, and success sets the ExternalAssembly storage
                    // kind. The undecrypted bytes are kept as keyPayload for the activation and
                    // server checks.
                    if (license == null && settings.bcp && savedKey.Length > 0)
                    {
                        // LicenseNotFound is written first as the channel's starting status, so it
                        // stays if this source yields nothing usable.
                        LicenseHelper.xknI034DBa().bVUQ3A8ruY(LicenseMessageKind.LicenseNotFound);
                        try
                        {
                            LicenseSettings keySettings = new LicenseSettings();
                            decrypted = new byte[0];
                            byte[] keyPayload = new byte[0];
                            try
                            {
                                raw = savedKey;
                                keyPayload = raw;
                                decrypted = DecryptBlock(raw);
                            }
                            catch (Exception)
                            {
                                decrypted = new byte[0];
                            }
                            if (decrypted.Length > 0)
                            {
                                if (keySettings.bdv(decrypted) && keySettings.bdy(decrypted))
                                {
                                    bool accepted = true;
                                    try
                                    {
                                        lastSettings = keySettings;
                                        accepted = CheckUsage(context, keySettings, true, ref hardwareMismatch);
                                        if (accepted)
                                            license = keySettings;
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        if (accepted)
                                        {
                                            // Here the binding is checked against every loaded
                                            // assembly through MatchesLoadedAssembly, and any one
                                            // match is enough.
                                            if (!MatchesLoadedAssembly(license))
                                                license = null;
                                            if (license == null)
                                            {
                                                SetStatus(true, LicenseMessageKind.InvalidLicense);
                                                invalidLicense = true;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        if (accepted && license != null && keySettings.bbe)
                                        {
                                            LicenseMessageKind kind = LicenseMessageKind.Valid;
                                            if (!CheckActivation(settings, keySettings, keyPayload, ref kind))
                                            {
                                                SetStatus(true, kind);
                                                activationStatus = kind;
                                                activationFailed = true;
                                                accepted = false;
                                                license = null;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    if (accepted && license != null && keySettings.bbd)
                                    {
                                        if (!ValidateOnServer(settings, keySettings, keyPayload, usage, true, ref serverConfirmed))
                                        {
                                            accepted = false;
                                            license = null;
                                        }
                                    }
                                    if (license != null)
                                    {
                                        ProductName = license.bbo ? license.bbq : ProductVersion;
                                        if (keyPayload != null)
                                            Payload = keyPayload;
                                        SetStatus(true, LicenseMessageKind.Valid);
                                        LicenseHelper.xknI034DBa().FUYQLQgecS(LicenseStorageKind.ExternalAssembly);
                                    }
                                }
                                else
                                {
                                    SetStatus(true, LicenseMessageKind.InvalidLicense);
                                    invalidLicense = true;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Embedded resources are searched in the calling, entry, executing and type's
                    // assemblies, in that order and without duplicates; the Hashtable records
                    // which ones were already added. GetCallingAssembly inside this non-inlined
                    // method returns the assembly that called CreateLicense.
                    if (license == null && settings.bcp)
                    {
                        LicenseHelper.xknI034DBa().bVUQ3A8ruY(LicenseMessageKind.LicenseNotFound);
                        ArrayList candidates = new ArrayList();
                        Hashtable seen = new Hashtable();
                        try
                        {
                            if (Assembly.GetCallingAssembly() != null)
                            {
                                Assembly callingAssembly = Assembly.GetCallingAssembly();
                                seen.Add(callingAssembly, callingAssembly);
                                candidates.Add(callingAssembly);
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (Assembly.GetEntryAssembly() != null)
                            {
                                Assembly entryAssembly = Assembly.GetEntryAssembly();
                                if (!seen.ContainsKey(entryAssembly))
                                {
                                    seen.Add(entryAssembly, entryAssembly);
                                    candidates.Add(entryAssembly);
                                }
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (Assembly.GetExecutingAssembly() != null)
                            {
                                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                                if (!seen.ContainsKey(executingAssembly))
                                {
                                    seen.Add(executingAssembly, executingAssembly);
                                    candidates.Add(executingAssembly);
                                }
                            }
                        }
                        catch
                        {
                        }
                        Assembly typeAssembly = type.Assembly;
                        if (!seen.ContainsKey(typeAssembly))
                        {
                            seen.Add(typeAssembly, typeAssembly);
                            candidates.Add(typeAssembly);
                        }

                        for (int candidateIndex = 0; candidateIndex < candidates.Count; candidateIndex++)
                        {
                            try
                            {
                                Assembly candidate = (Assembly)candidates[candidateIndex];
                                // The resource pattern is settings.bds with LicenseStrings.bab
                                // replaced by bac. It keeps only the text after the last
                                // CryptoHelper.arc(290) separator, when something follows that
                                // separator. A resource matches when its upper-cased name contains
                                // the upper-cased pattern, so several resources per assembly may
                                // be tried.
                                string resourcePattern = settings.bds.Replace(LicenseStrings.bab, LicenseStrings.bac);
                                if (!(resourcePattern == null) & resourcePattern.Contains(CryptoHelper.arc(290)))
                                {
                                    int separator = resourcePattern.LastIndexOf(CryptoHelper.arc(290));
                                    if (separator + 1 < resourcePattern.Length)
                                        resourcePattern = resourcePattern.Substring(separator + 1);
                                }
                                string[] resourceNames = candidate.GetManifestResourceNames();
                                for (int resourceIndex = 0; resourceIndex < resourceNames.Length; resourceIndex++)
                                {
                                    try
                                    {
                                        if (resourceNames[resourceIndex].ToUpper().IndexOf(resourcePattern.ToUpper()) >= 0)
                                        {
                                            // Each matching resource goes through the same chain
                                            // as the other sources. Its binding, however, is
                                            // checked only against the assembly that holds the
                                            // resource, through MatchesBinding.
                                            LicenseSettings resourceSettings = new LicenseSettings();
                                            decrypted = new byte[0];
                                            byte[] resourcePayload = new byte[0];
                                            try
                                            {
                                                Stream resourceStream = candidate.GetManifestResourceStream(resourceNames[resourceIndex]);
                                                resourceStream.Position = 0L;
                                                raw = new byte[resourceStream.Length];
                                                resourceStream.Read(raw, 0, raw.Length);
                                                resourceStream.Close();
                                                resourcePayload = raw;
                                                decrypted = DecryptBlock(raw);
                                            }
                                            catch
                                            {
                                                decrypted = new byte[0];
                                            }
                                            if (decrypted.Length > 0)
                                            {
                                                if (resourceSettings.bdv(decrypted) && resourceSettings.bdy(decrypted))
                                                {
                                                    lastSettings = resourceSettings;
                                                    bool accepted = CheckUsage(context, resourceSettings, true, ref hardwareMismatch);
                                                    if (accepted)
                                                        license = resourceSettings;
                                                    if (accepted)
                                                    {
                                                        if (!MatchesBinding(license, candidate))
                                                            license = null;
                                                        if (license == null)
                                                        {
                                                            SetStatus(true, LicenseMessageKind.InvalidLicense);
                                                            invalidLicense = true;
                                                        }
                                                    }
                                                    if (accepted && license != null && resourceSettings.bbe)
                                                    {
                                                        LicenseMessageKind kind = LicenseMessageKind.Valid;
                                                        if (!CheckActivation(settings, resourceSettings, resourcePayload, ref kind))
                                                        {
                                                            SetStatus(true, kind);
                                                            activationStatus = kind;
                                                            activationFailed = true;
                                                            accepted = false;
                                                            license = null;
                                                        }
                                                    }
                                                    if (accepted && license != null && resourceSettings.bbd)
                                                    {
                                                        if (!ValidateOnServer(settings, resourceSettings, resourcePayload, usage, true, ref serverConfirmed))
                                                        {
                                                            accepted = false;
                                                            license = null;
                                                        }
                                                    }
                                                    // A rejected resource moves on to the next matching
                                                    // name. The first accepted one sets Payload,
                                                    // ProductName and the ExternalAssembly storage kind
                                                    // and leaves the resource loop. A resource that
                                                    // fails bdv or bdy falls through to record
                                                    // InvalidLicense.
                                                    if (license == null)
                                                        continue;
                                                    ProductName = license.bbo ? license.bbq : ProductVersion;
                                                    if (resourcePayload != null)
                                                        Payload = resourcePayload;
                                                    SetStatus(true, LicenseMessageKind.Valid);
                                                    LicenseHelper.xknI034DBa().FUYQLQgecS(LicenseStorageKind.ExternalAssembly);
                                                    break;
                                                }
                                                SetStatus(true, LicenseMessageKind.InvalidLicense);
                                                invalidLicense = true;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Files are searched only when bcq is set and nothing was accepted so far.
                    // Folders are collected in this order. First comes the folder of awq() if that
                    // file exists, else the folder of CryptoHelper.arg for the type's assembly.
                    // That second folder is added again when both files exist and their folders
                    // differ. Then come the application base directory, the private bin path and
                    // folders from two AppDomain data slots.
                    if (license == null && settings.bcq)
                    {
                        LicenseHelper.xknI034DBa().RZ1Qffm89x(LicenseMessageKind.LicenseNotFound);
                        ArrayList searchPaths = new ArrayList();
                        try
                        {
                            if (File.Exists(awq()))
                                searchPaths.Add(Path.GetDirectoryName(awq()) + CryptoHelper.arc(290));
                            else if (CryptoHelper.arg(type.Assembly).ToString().Length > 0 && File.Exists(CryptoHelper.arg(type.Assembly).ToString()))
                                searchPaths.Add(Path.GetDirectoryName(CryptoHelper.arg(type.Assembly).ToString()) + CryptoHelper.arc(290));
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (File.Exists(awq())
                                && CryptoHelper.arg(type.Assembly).ToString().Length > 0
                                && File.Exists(CryptoHelper.arg(type.Assembly).ToString())
                                && Path.GetDirectoryName(awq()) != Path.GetDirectoryName(CryptoHelper.arg(type.Assembly).ToString()))
                                searchPaths.Add(Path.GetDirectoryName(CryptoHelper.arg(type.Assembly).ToString()) + CryptoHelper.arc(290));
                        }
                        catch
                        {
                        }
                        try
                        {
                            // The base directory is skipped only when the identical string is
                            // already listed.
                            if (Directory.Exists(AppDomain.CurrentDomain.BaseDirectory) && searchPaths.IndexOf(AppDomain.CurrentDomain.BaseDirectory) < 0)
                                searchPaths.Add(AppDomain.CurrentDomain.BaseDirectory);
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (Directory.Exists(AppDomain.CurrentDomain.SetupInformation.PrivateBinPath))
                                searchPaths.Add(AppDomain.CurrentDomain.SetupInformation.PrivateBinPath);
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (AppDomain.CurrentDomain.GetData(CryptoHelper.arc(654)) != null)
                            {
                                string dataPath = AppDomain.CurrentDomain.GetData(CryptoHelper.arc(654)).ToString();
                                if (Directory.Exists(dataPath))
                                    searchPaths.Add(dataPath + CryptoHelper.arc(290));
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (AppDomain.CurrentDomain.GetData(CryptoHelper.arc(684)) != null)
                            {
                                string dataPath = AppDomain.CurrentDomain.GetData(CryptoHelper.arc(684)).ToString();
                                if (Directory.Exists(dataPath))
                                    searchPaths.Add(dataPath + CryptoHelper.arc(290));
                            }
                        }
                        catch
                        {
                        }

                        // When settings.bds contains the separator, its non-empty folder part
                        // becomes one more search folder. Each CryptoHelper.arc token in it is
                        // replaced with the matching special folder path, and the application
                        // token with the folder of ownType's assembly. The text after the last
                        // separator becomes the file pattern, without the bab replacement used for
                        // resources.
                        string pattern = settings.bds;
                        if (!(pattern == null) & pattern.Contains(CryptoHelper.arc(290)))
                        {
                            try
                            {
                                int separator = pattern.LastIndexOf(CryptoHelper.arc(290));
                                // A separator at index 0 adds no folder but still trims the
                                // pattern.
                                if (separator > 0)
                                {
                                    string directory = pattern.Substring(0, separator);
                                    directory = directory.Replace(CryptoHelper.arc(490), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).Replace(CryptoHelper.arc(528), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                                    directory = directory.Replace(CryptoHelper.arc(382), Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                                    directory = directory.Replace(CryptoHelper.arc(452), Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments));
                                    directory = directory.Replace(CryptoHelper.arc(334), Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
                                    string applicationToken = CryptoHelper.arc(412);
                                    if (directory.Contains(applicationToken))
                                        directory = directory.Replace(applicationToken, Path.GetDirectoryName(ownType.Assembly.Location));
                                    searchPaths.Add(directory);
                                }
                                if (separator + 1 < pattern.Length)
                                    pattern = pattern.Substring(separator + 1);
                            }
                            catch
                            {
                            }
                        }

                        for (int pathIndex = 0; pathIndex < searchPaths.Count; pathIndex++)
                        {
                            try
                            {
                                // Files in each folder are sorted with the invariant culture, so
                                // the try order does not depend on how the file system lists them.
                                // A missing folder throws and is skipped by the catch.
                                string[] files = Directory.GetFiles((string)searchPaths[pathIndex], pattern);
                                Array.Sort<string>(files, StringComparer.InvariantCulture);
                                for (int fileIndex = 0; fileIndex < files.Length; fileIndex++)
                                {
                                    try
                                    {
                                        LicenseSettings fileSettings = new LicenseSettings();
                                        decrypted = new byte[0];
                                        byte[] fileBytes = new byte[0];
                                        try
                                        {
                                            FileStream fileStream = new FileStream(files[fileIndex], FileMode.Open, FileAccess.Read);
                                            fileStream.Position = 0L;
                                            raw = new byte[fileStream.Length];
                                            fileStream.Read(raw, 0, raw.Length);
                                            fileStream.Close();
                                            fileBytes = raw;
                                            decrypted = DecryptBlock(raw);
                                        }
                                        catch
                                        {
                                            decrypted = new byte[0];
                                        }
                                        if (decrypted.Length > 0)
                                        {
                                            if (fileSettings.bdv(decrypted) && fileSettings.bdy(decrypted))
                                            {
                                                lastSettings = fileSettings;
                                                bool accepted = CheckUsage(context, fileSettings, false, ref hardwareMismatch);
                                                if (accepted)
                                                    license = fileSettings;
                                                if (accepted)
                                                {
                                                    if (!MatchesLoadedAssembly(license))
                                                        license = null;
                                                    if (license == null)
                                                    {
                                                        SetStatus(false, LicenseMessageKind.InvalidLicense);
                                                        invalidLicense = true;
                                                    }
                                                }
                                                if (accepted && license != null && fileSettings.bbe)
                                                {
                                                    LicenseMessageKind kind = LicenseMessageKind.Valid;
                                                    if (!CheckActivation(settings, fileSettings, fileBytes, ref kind))
                                                    {
                                                        SetStatus(false, kind);
                                                        activationStatus = kind;
                                                        activationFailed = true;
                                                        accepted = false;
                                                        license = null;
                                                    }
                                                }
                                                if (accepted && license != null && fileSettings.bbd)
                                                {
                                                    if (!ValidateOnServer(settings, fileSettings, fileBytes, usage, false, ref serverConfirmed))
                                                    {
                                                        accepted = false;
                                                        license = null;
                                                    }
                                                }
                                                if (license == null)
                                                    continue;
                                                ProductName = license.bbo ? license.bbq : ProductVersion;
                                                if (fileBytes != null)
                                                    Payload = fileBytes;
                                                SetStatus(false, LicenseMessageKind.Valid);
                                                LicenseHelper.xknI034DBa().FUYQLQgecS(LicenseStorageKind.HDD);
                                                // At design time with bcp set, the accepted file's
                                                // Payload is also passed to LicenseHelper.uboIpk2bFE
                                                // together with the file path.
                                                if (settings.bcp && LicenseManager.CurrentContext != null && LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                                                    LicenseHelper.uboIpk2bFE(Payload, files[fileIndex]);
                                                break;
                                            }
                                            SetStatus(false, LicenseMessageKind.InvalidLicense);
                                            invalidLicense = true;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            // licenseLoaded becomes true only when a license was accepted. evaluation starts true
            // and is cleared when the accepted license has no limit flags or lacks bbs.
            bool licenseLoaded = false;
            bool evaluation = true;
            // A successful server round trip updated baf and bam on usage, so the state is written
            // back. Without one, nothing is stored here.
            if (serverConfirmed)
                awl(ref usage, type, true, null);

            // The accepted license's feature fields always replace those of the built-in settings.
            if (license != null)
            {
                try
                {
                    ProductName = license.bbo ? license.bbq : ProductVersion;
                    licenseLoaded = true;
                    settings.bbd = license.bbd;
                    settings.bbu = license.bbu;
                    settings.bbe = license.bbe;
                    settings.bbf = license.bbf;
                    settings.bbg = license.bbg;
                    settings.bbh = license.bbh;
                    settings.bbz = license.bbz;
                    settings.bbs = license.bbs;
                    settings.bdt = license.bdt;
                    settings.bbi = license.bbi;
                    settings.bbx = license.bbx;
                    settings.bbk = license.bbk;
                    settings.bbl = license.bbl;
                    settings.bbj = license.bbj;
                    settings.bbr = license.bbr;
                    settings.bbm = license.bbm;
                    settings.bbn = license.bbn;
                    settings.bbp = license.bbp;
                }
                catch
                {
                }
                try
                {
                    // The list tested here omits bcd, so a license whose only limit flag is bcd
                    // still clears evaluation. Limit flags and values are copied from the license
                    // only when bbs is set. Without bbs, the built-in limits stay but evaluation
                    // is cleared, and the type is then registered without any limit checks.
                    if (!license.bcb && !license.bcf && !license.bch && !license.bcj && !license.bcl && !license.bcn)
                        evaluation = false;
                    if (license.bbs)
                    {
                        settings.bcn = license.bcn;
                        settings.bcd = license.bcd;
                        settings.bce = license.bce;
                        settings.bcb = license.bcb;
                        settings.bcc = license.bcc;
                        settings.bcf = license.bcf;
                        settings.bcg = license.bcg;
                        settings.bch = license.bch;
                        settings.bci = license.bci;
                        settings.bcj = license.bcj;
                        settings.bck = license.bck;
                        settings.bcl = license.bcl;
                        settings.bcm = license.bcm;
                        settings.bda = license.bda;
                        settings.bdl = license.bdl;
                        settings.bdb = license.bdb;
                        settings.bdm = license.bdm;
                        settings.bdc = license.bdc;
                        settings.bdn = license.bdn;
                        settings.bdd = license.bdd;
                        settings.bdo = license.bdo;
                    }
                    else
                    {
                        evaluation = false;
                    }
                }
                catch
                {
                }
            }
            else
            {
                // Without an accepted license, the feature fields get fixed values and bbx becomes
                // LicenseStrings.azc. Unless bcs is set, the run is refused. An online
                // configuration starts the periodic refresh timer, due after RetryCount ms and
                // repeating every 30000 ms. bcx disables the main window and shows bdh. Then the
                // process is terminated and null is returned.
                try
                {
                    settings.bbi = false;
                    settings.bbx = LicenseStrings.azc;
                    settings.bbk = false;
                    settings.bbl = false;
                    settings.bbj = false;
                    settings.bbr = false;
                    settings.bbm = false;
                    settings.bbn = false;
                    settings.bbd = false;
                    settings.bbu = "";
                    settings.bbe = false;
                    settings.bbh = false;
                    settings.bbz = 0;
                    settings.bbp = false;
                }
                catch
                {
                }
                if (!settings.bcs)
                {
                    if (IsOnline)
                        PeriodicRefreshTask.rf7cG2ZQlJ = new Timer(new TimerCallback(new PeriodicRefreshTask().DVpcAvaQOT), null, RetryCount, 30000);
                    if (settings.bcx)
                    {
                        string rejectMessage = settings.bdh;
                        try
                        {
                            EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
                        }
                        catch
                        {
                        }
                        ShowMessage(rejectMessage);
                    }
                    LicenseHelper.W8qIhWYAQj();
                    TryTerminate();
                    return null;
                }
            }

            try
            {
                // When evaluation is still true and bcn is set, all limit flags are cleared and
                // the limit values get fixed defaults: bce becomes now, with 28 days, 20
                // executions, 10 for bci, 60 for bck and 1 instance.
                if (evaluation && settings.bcn)
                {
                    settings.bcd = false;
                    settings.bce = DateTime.Now;
                    settings.bcb = false;
                    settings.bcc = 28;
                    settings.bcf = false;
                    settings.bcg = 20;
                    settings.bch = false;
                    settings.bci = 10;
                    settings.bcj = false;
                    settings.bck = 60;
                    settings.bcl = false;
                    settings.bcm = 1;
                }
            }
            catch
            {
            }

            try
            {
                // An accepted license reports Licensed, or Evaluation when it still carries limits
                // and lacks bbp. Without a license under bcn, the first recorded failure wins, in
                // the order usage tampering, hardware mismatch, invalid license, activation
                // failure; if none was recorded, LicenseNotFound is reported. SyncStoreStatus then
                // copies the result to the channel of the active storage kind.
                if (licenseLoaded)
                {
                    if (!evaluation || settings.bbp)
                        LicenseHelper.xknI034DBa().TqnQlEZkWX(LicenseMessageKind.Licensed);
                    else
                        LicenseHelper.xknI034DBa().TqnQlEZkWX(LicenseMessageKind.Evaluation);
                }
                else if (settings.bcn)
                {
                    if (usageTampered)
                        LicenseHelper.xknI034DBa().TqnQlEZkWX(LicenseMessageKind.UsageTampered);
                    else if (hardwareMismatch)
                        LicenseHelper.xknI034DBa().TqnQlEZkWX(LicenseMessageKind.HardwareMismatch);
                    else if (invalidLicense)
                        LicenseHelper.xknI034DBa().TqnQlEZkWX(LicenseMessageKind.InvalidLicense);
                    else if (activationFailed)
                        LicenseHelper.xknI034DBa().TqnQlEZkWX(activationStatus);
                    else
                        LicenseHelper.xknI034DBa().TqnQlEZkWX(LicenseMessageKind.LicenseNotFound);
                }
                else if (!evaluation)
                {
                    LicenseHelper.xknI034DBa().TqnQlEZkWX(LicenseMessageKind.Valid);
                }
                else
                {
                    LicenseHelper.xknI034DBa().TqnQlEZkWX(LicenseMessageKind.Evaluation);
                }
                SyncStoreStatus();
            }
            catch (Exception)
            {
            }

            try
            {
                // Limit flags and values are published with their used counters reset to zero; the
                // real counts are pushed after the usage update below. The server and bdt entries
                // come from the accepted license, or else from lastSettings, so a rejected but
                // verified candidate can still be described.
                var helper = LicenseHelper.xknI034DBa();
                helper.CwdaNMKQZf(settings.bcn);
                helper.hbFaaBK91k(settings.bcf);
                helper.Executions = settings.bcg;
                helper.UZ4acsksmT(0);
                helper.EhBQeQfGou(settings.bcd);
                helper.ExpirationDate = settings.bce;
                helper.Q3aQ0TBoPL(settings.bcb);
                helper.ExpirationDays = settings.bcc;
                helper.IKvQVYnygd(0);
                helper.p0jaAcufqO(settings.bcj);
                helper.GlobalTime = settings.bck;
                helper.fvuaWBrndK(0);
                helper.OpkaUBQ2iF(settings.bcl);
                helper.Instances = settings.bcm;
                helper.pLBa60UFof(settings.bch);
                helper.Runtime = settings.bci;
                helper.IfGaf6Svyc().Clear();
                if (license != null)
                {
                    helper.LicenseServer = settings.bbu;
                    helper.BW0QZShOH7(settings.bbf);
                    IDictionaryEnumerator entries = settings.bdt.GetEnumerator();
                    while (entries.MoveNext())
                        helper.IfGaf6Svyc().Add(entries.Key.ToString(), entries.Value.ToString());
                }
                else if (lastSettings != null)
                {
                    helper.LicenseServer = lastSettings.bbu;
                    helper.BW0QZShOH7(lastSettings.bbf);
                    IDictionaryEnumerator entries = lastSettings.bdt.GetEnumerator();
                    while (entries.MoveNext())
                        helper.IfGaf6Svyc().Add(entries.Key.ToString(), entries.Value.ToString());
                }
            }
            catch (Exception)
            {
            }

            try
            {
                var helper = LicenseHelper.xknI034DBa();
                helper.nw5QwkdcVM(settings.bbd);
                helper.FloatingLicense = settings.bbe;
                helper.HardwareID = settings.bbx;
                helper.LGAa4284Zk(settings.bbi);
                helper.eXlahkaveb(settings.bbk);
                helper.XWeaXkvgq0(settings.bbl);
                helper.d5eamxdoLf(settings.bbj);
                helper.MQ3aPFV8Hu(settings.bbr);
                helper.lcNa1evfey(settings.bbn);
                helper.EFEaocJVn8(settings.bbm);
                helper.DV1aEEEJ5x(settings.bbz);
                helper.Vg3axRqHUS(settings.bbs);
                // After the feature flags are published, the key is rebuilt. Every background task
                // left from an earlier call gets the same call the code makes on it before
                // replacing it further down.
                BuildFormattedKey(true);
                if (ServerCheckTask.wH1cLdp1tL != null)
                    ServerCheckTask.wH1cLdp1tL.NNxcT2PcyI();
                if (LocalValidationTask.bu5cDbMeaZ != null)
                    LocalValidationTask.bu5cDbMeaZ.bhqcaJ8FnQ();
                if (HeartbeatTask.EXic7BqR9j != null)
                    HeartbeatTask.EXic7BqR9j.uIpc8oR4e5();
                if (OfflineCheckTask.pGkcrW5K4X != null)
                    OfflineCheckTask.pGkcrW5K4X.nkFcNiI0lt();
            }
            catch (Exception)
            {
            }

            // When the accepted license cleared evaluation, the type is registered without
            // counting usage. Under bcn the type is registered too, after bdl is shown when bda is
            // set and bbp is not.
            if (!evaluation)
                return RegisterLicense(type);
            if (settings.bcn)
            {
                if (settings.bda && !settings.bbp)
                    ShowMessage(settings.bdl);
                return RegisterLicense(type);
            }

            // Processes sharing the current process name are counted, the current one included, so
            // bcm 1 with a second copy running gives 2 > 1. bcy shows bdi with LicenseStrings.azm
            // replaced by bcm. Only with bcr is the process terminated and null returned;
            // otherwise checking continues.
            if (settings.bcl)
            {
                try
                {
                    string processName = Process.GetCurrentProcess().ProcessName;
                    Process[] processes = Process.GetProcessesByName(processName);
                    if (processes.Length > settings.bcm)
                    {
                        if (settings.bcy)
                        {
                            string instancesMessage = settings.bdi.Replace(LicenseStrings.azm, settings.bcm.ToString());
                            if (settings.bcr)
                            {
                                try
                                {
                                    EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
                                }
                                catch
                                {
                                }
                            }
                            ShowMessage(instancesMessage);
                        }
                        LicenseHelper.W8qIhWYAQj();
                        if (settings.bcr)
                        {
                            TryTerminate();
                            return null;
                        }
                    }
                }
                catch
                {
                }
            }

            try
            {
                // With a non-empty ProductName, the usage state is reloaded from all stores in the
                // order ayp, awe, ays, ayr, ayt. A missing state becomes a fresh one.
                BuildFormattedKey(true);
                if (ProductName != null && ProductName.Length > 0)
                {
                    usage = null;
                    awc(ref usage, LicenseStrings.ayp, true);
                    awe(ref usage, type, null);
                    awj(ref usage, LicenseStrings.ays, true);
                    awc(ref usage, LicenseStrings.ayr, true);
                    awj(ref usage, LicenseStrings.ayt, true);
                }
                if (usage == null)
                    usage = new UsageState();
            }
            catch
            {
            }
            try
            {
                // baj is the counter used to pick the newest copy among the stores, so it grows on
                // every counted run.
                usage.baj++;
            }
            catch
            {
                usage.baj = 0ul;
            }

            // Elapsed days grow only when the clock has moved forward since bae, by whole days
            // from TimeSpan.Days, so a gap of 3.5 days adds 3. bae is then set to now even if the
            // clock moved back.
            DateTime now = DateTime.Now;
            if (settings.bcb && now.CompareTo(usage.bae) > 0)
                usage.bai = usage.bai + Math.Abs(now.Subtract(usage.bae).Days);
            usage.bae = now;
            // With the date limit on, bad only moves forward. Setting the clock back leaves it at
            // the latest time seen, so the comparison against bce still holds.
            if (!settings.bcd)
            {
                usage.bad = now;
            }
            else if (DateTime.Compare(now, usage.bad) >= 0)
            {
                usage.bad = now;
            }
            // bag counts executions only while the execution limit is on.
            if (settings.bcf)
                usage.bag++;

            // checkedLimits counts the active limits and exceededLimits those already reached. bah
            // >= bck and bad >= bce are inclusive, while bag > bcg and bai > bcc allow the limit
            // value itself, so bcg 20 permits 20 counted runs and the 21st exceeds. A bch limit
            // under bco is counted as checked but never as exceeded here.
            int checkedLimits = 0;
            int exceededLimits = 0;
            bool dateExpired = false;
            bool daysExpired = false;
            bool executionsExpired = false;
            bool runtimeExpired = false;
            try
            {
                if (settings.bch && settings.bco)
                    checkedLimits++;
                if (settings.bcj)
                {
                    checkedLimits++;
                    if (usage.bah >= settings.bck)
                    {
                        exceededLimits++;
                        runtimeExpired = true;
                    }
                }
                if (settings.bcf)
                {
                    checkedLimits++;
                    if (usage.bag > settings.bcg)
                    {
                        exceededLimits++;
                        executionsExpired = true;
                    }
                }
                if (settings.bcb)
                {
                    checkedLimits++;
                    if (usage.bai > settings.bcc)
                    {
                        exceededLimits++;
                        daysExpired = true;
                    }
                }
                if (settings.bcd)
                {
                    checkedLimits++;
                    if (usage.bad >= settings.bce)
                    {
                        exceededLimits++;
                        dateExpired = true;
                    }
                }
            }
            catch
            {
            }

            try
            {
                // When executions are more than one past the limit (with bcg 20, a 22nd run) and
                // the combined rule holds, the expired status is reported now. Under bco the
                // combined rule needs every checked limit exceeded; otherwise one is enough. With
                // bcr, the increment is undone so the stored count stays put on refused runs.
                if (settings.bcf && executionsExpired && usage.bag > settings.bcg + 1
                    && (settings.bco ? checkedLimits == exceededLimits : exceededLimits > 0))
                {
                    LicenseHelper.xknI034DBa().TqnQlEZkWX(settings.bbp ? LicenseMessageKind.LicenseExpired : LicenseMessageKind.EvaluationExpired);
                    SyncStoreStatus();
                    if (settings.bcr)
                        usage.bag--;
                }
                // The current counters are published to the helper, and the state is written back
                // through awl on every counted run, before any expiry refusal below.
                LicenseHelper.xknI034DBa().UZ4acsksmT(usage.bag);
                LicenseHelper.xknI034DBa().IKvQVYnygd(usage.bai);
                LicenseHelper.xknI034DBa().fvuaWBrndK(usage.bah);
                awl(ref usage, type, true, null);
            }
            catch
            {
            }

            try
            {
                // The evaluation notice replaces each LicenseStrings placeholder with its value.
                // Remaining days, executions and time are clamped at zero, so an overrun never
                // shows a negative count.
                if (settings.bda && !settings.bbp)
                {
                    string evaluationMessage = settings.bdl;
                    evaluationMessage = evaluationMessage.Replace(LicenseStrings.azh, settings.bce.ToString());
                    evaluationMessage = evaluationMessage.Replace(LicenseStrings.azi, DateTime.Now.ToString());
                    int daysLeft = settings.bcc - usage.bai;
                    if (daysLeft < 0)
                        daysLeft = 0;
                    evaluationMessage = evaluationMessage.Replace(LicenseStrings.azd, usage.bai.ToString());
                    evaluationMessage = evaluationMessage.Replace(LicenseStrings.azg, settings.bcc.ToString());
                    evaluationMessage = evaluationMessage.Replace(LicenseStrings.aze, daysLeft.ToString());
                    int executionsLeft = settings.bcg - usage.bag;
                    if (executionsLeft < 0)
                        executionsLeft = 0;
                    evaluationMessage = evaluationMessage.Replace(LicenseStrings.azj, usage.bag.ToString());
                    evaluationMessage = evaluationMessage.Replace(LicenseStrings.azk, settings.bcg.ToString());
                    evaluationMessage = evaluationMessage.Replace(LicenseStrings.azl, executionsLeft.ToString());
                    int runtimeLeft = settings.bck - usage.bah;
                    if (runtimeLeft < 0)
                        runtimeLeft = 0;
                    evaluationMessage = evaluationMessage.Replace(LicenseStrings.azn, usage.bah.ToString());
                    evaluationMessage = evaluationMessage.Replace(LicenseStrings.azo, settings.bck.ToString());
                    evaluationMessage = evaluationMessage.Replace(LicenseStrings.azf, runtimeLeft.ToString());
                    ShowMessage(evaluationMessage);
                }
            }
            catch
            {
            }

            // Under bco, every checked limit must be exceeded; otherwise one exceeded limit is
            // enough. Since a bch limit counts as checked but never as exceeded, under bco it
            // keeps this branch from firing. Example: bco with days and executions checked and
            // only executions exceeded gives 2 <= 1, which is false, so the run proceeds.
            if ((settings.bco && checkedLimits <= exceededLimits) || (!settings.bco && exceededLimits > 0))
            {
                // Only one reason is handled, in the order date, days, executions, bck time.
                // RejectOnExpiry returns true only when bcr led to termination; otherwise the type
                // is still registered, and no background tasks are started.
                if (dateExpired)
                {
                    // Each message delegate runs only when its show flag (bcu, bct, bcv or bcz) is
                    // set.
                    if (RejectOnExpiry(settings, settings.bcu, () => settings.bdf.Replace(LicenseStrings.azh, settings.bce.ToString()).Replace(LicenseStrings.azi, DateTime.Now.ToString())))
                        return null;
                }
                else if (daysExpired)
                {
                    if (RejectOnExpiry(settings, settings.bct, () =>
                    {
                        int remaining = settings.bcc - usage.bai;
                        if (remaining < 0)
                            remaining = 0;
                        return settings.bde.Replace(LicenseStrings.azd, usage.bai.ToString()).Replace(LicenseStrings.azg, settings.bcc.ToString()).Replace(LicenseStrings.aze, remaining.ToString());
                    }))
                        return null;
                }
                else if (executionsExpired)
                {
                    if (RejectOnExpiry(settings, settings.bcv, () =>
                    {
                        int remaining = settings.bcg - usage.bag;
                        if (remaining < 0)
                            remaining = 0;
                        return settings.bdg.Replace(LicenseStrings.azj, usage.bag.ToString()).Replace(LicenseStrings.azk, settings.bcg.ToString()).Replace(LicenseStrings.azl, remaining.ToString());
                    }))
                        return null;
                }
                else if (runtimeExpired)
                {
                    if (RejectOnExpiry(settings, settings.bcz, () =>
                    {
                        int remaining = settings.bck - usage.bah;
                        if (remaining < 0)
                            remaining = 0;
                        return settings.bdj.Replace(LicenseStrings.azn, usage.bah.ToString()).Replace(LicenseStrings.azo, settings.bck.ToString()).Replace(LicenseStrings.azf, remaining.ToString());
                    }))
                        return null;
                }
                return RegisterLicense(type);
            }

            // The counters object carries the checked and exceeded counts and is shared by every
            // task created below. Each new task replaces the previous instance after that instance
            // gets its call. The Timer is stored on the task, which a static field holds, so the
            // Timer stays referenced.
            kIjfagNaubOCouljEj counters = new kIjfagNaubOCouljEj();
            counters.JwVcngsUR8 = checkedLimits;
            counters.IDicQjVbMh = exceededLimits;
            if (settings.bcj)
            {
                if (ServerCheckTask.wH1cLdp1tL != null)
                    ServerCheckTask.wH1cLdp1tL.NNxcT2PcyI();
                ServerCheckTask.wH1cLdp1tL = new ServerCheckTask(settings, usage, type, KeyBytes, IvBytes);
                ServerCheckTask.wH1cLdp1tL.OMBcmBJO02 = counters;
                // This task first fires after 60000 ms and then every 60000 ms.
                ServerCheckTask.wH1cLdp1tL.jngcPEU0fC = new Timer(new TimerCallback(ServerCheckTask.wH1cLdp1tL.aYZcufGkZ2), null, 60000, 60000);
            }
            else if (ServerCheckTask.wH1cLdp1tL != null)
            {
                ServerCheckTask.wH1cLdp1tL.NNxcT2PcyI();
            }

            if (settings.bch)
            {
                if (LocalValidationTask.bu5cDbMeaZ != null)
                    LocalValidationTask.bu5cDbMeaZ.bhqcaJ8FnQ();
                LocalValidationTask.bu5cDbMeaZ = new LocalValidationTask(settings, type.Assembly);
                LocalValidationTask.bu5cDbMeaZ.mB3cdiOtZM = counters;
                // The period is bci minutes in milliseconds, so bci 10 gives 600000 ms. A bci of
                // zero gives a zero due time and period, so Timer runs the callback once, at once.
                LocalValidationTask.bu5cDbMeaZ.OaEc6IAbIa = new Timer(new TimerCallback(LocalValidationTask.bu5cDbMeaZ.ut1cI4uVVP), null, settings.bci * 60000, settings.bci * 60000);
            }
            else if (LocalValidationTask.bu5cDbMeaZ != null)
            {
                LocalValidationTask.bu5cDbMeaZ.bhqcaJ8FnQ();
            }

            try
            {
                // The date and days tasks start only while their limit is not yet reached, and
                // both fire every minute.
                if (settings.bcd && !dateExpired)
                {
                    if (HeartbeatTask.EXic7BqR9j != null)
                        HeartbeatTask.EXic7BqR9j.uIpc8oR4e5();
                    HeartbeatTask.EXic7BqR9j = new HeartbeatTask(settings, usage, type, KeyBytes, IvBytes);
                    HeartbeatTask.EXic7BqR9j.cWqcJiHv8A = counters;
                    HeartbeatTask.EXic7BqR9j.fytcWw2GVm = new Timer(new TimerCallback(HeartbeatTask.EXic7BqR9j.hNectSQ5Yq), null, 60000, 60000);
                }
                if (settings.bcb && !daysExpired)
                {
                    if (OfflineCheckTask.pGkcrW5K4X != null)
                        OfflineCheckTask.pGkcrW5K4X.nkFcNiI0lt();
                    OfflineCheckTask.pGkcrW5K4X = new OfflineCheckTask(settings, usage, type, KeyBytes, IvBytes);
                    OfflineCheckTask.pGkcrW5K4X.xHSc4nKMVw = counters;
                    OfflineCheckTask.pGkcrW5K4X.FP6cM4LGdo = new Timer(new TimerCallback(OfflineCheckTask.pGkcrW5K4X.j32cZoniCk), null, 60000, 60000);
                }
            }
            catch
            {
            }
            return RegisterLicense(type);
        }

        /// <summary>
        /// Turns a metadata token into a Type through TypeHandles.e53w34m968awCm9P85taUZe and
        /// Type.GetTypeFromHandle.
        /// </summary>
        private static Type ResolveType(int token)
        {
            return Type.GetTypeFromHandle(TypeHandles.e53w34m968awCm9P85taUZe(token));
        }

        /// <summary>
        /// Marks the assembly as granted in both caches, storing one PendingLicense for later plain
        /// calls, and returns a separate new PendingLicense to this caller.
        /// </summary>
        private License RegisterLicense(Type type)
        {
            ResourceTable[type.Assembly.FullName] = true;
            ResourceNames[type.Assembly.FullName] = new PendingLicense(this, "");
            return new PendingLicense(this, "");
        }

        /// <summary>
        /// Ends the process with exit code 1 by calling TerminateProcess on the current process
        /// handle. If the call throws, the failure is ignored, and every caller still returns null
        /// or true afterwards.
        /// </summary>
        private void TryTerminate()
        {
            try
            {
                TerminateProcess(GetCurrentProcess(), 1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Decrypts in CBC mode with the KeyBytes and IvBytes fields, so both must be set first.
        /// Flushing the final block throws on bad padding or a length that is not a whole number of
        /// blocks. Every caller catches that and treats the input as undecryptable.
        /// </summary>
        private byte[] DecryptBlock(byte[] data)
        {
            SymmetricAlgorithm algorithm = CryptoHelper.aqz();
            algorithm.Mode = CipherMode.CBC;
            ICryptoTransform decryptor = algorithm.CreateDecryptor(KeyBytes, IvBytes);
            MemoryStream output = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(output, decryptor, CryptoStreamMode.Write);
            cryptoStream.Write(data, 0, data.Length);
            cryptoStream.FlushFinalBlock();
            byte[] result = output.ToArray();
            output.Close();
            cryptoStream.Close();
            return result;
        }

        /// <summary>
        /// Routes a status to one of two channels. true goes to bVUQ3A8ruY, which SyncStoreStatus
        /// pairs with the ExternalAssembly storage kind, and false goes to RZ1Qffm89x, which it
        /// pairs with HDD.
        /// </summary>
        private static void SetStatus(bool externalStore, LicenseMessageKind kind)
        {
            if (externalStore)
                LicenseHelper.xknI034DBa().bVUQ3A8ruY(kind);
            else
                LicenseHelper.xknI034DBa().RZ1Qffm89x(kind);
        }

        /// <summary>
        /// Copies the helper's current pOGQMFt3Ja value into the channel of the active storage
        /// kind; an Inbuilt kind updates neither channel.
        /// </summary>
        private static void SyncStoreStatus()
        {
            if (LicenseHelper.xknI034DBa().fKyQuXNt1R() == LicenseStorageKind.HDD)
                LicenseHelper.xknI034DBa().RZ1Qffm89x(LicenseHelper.xknI034DBa().pOGQMFt3Ja());
            if (LicenseHelper.xknI034DBa().fKyQuXNt1R() == LicenseStorageKind.ExternalAssembly)
                LicenseHelper.xknI034DBa().bVUQ3A8ruY(LicenseHelper.xknI034DBa().pOGQMFt3Ja());
        }

        /// <summary>
        /// Decides whether a verified candidate may be used in this context, and may clear
        /// candidate.bbi. bbc at run time turns the hardware check off; otherwise bbi requires awb
        /// to accept bbz, or HardwareMismatch is recorded. With a context, run-time use needs bba
        /// and design-time use needs bbb, and a refusal there records Valid. A null context skips
        /// those checks, and a candidate with bbt is always refused.
        /// </summary>
        private bool CheckUsage(LicenseContext context, LicenseSettings candidate, bool externalStore, ref bool hardwareMismatch)
        {
            bool accepted = true;
            if (candidate.bbc && context != null && context.UsageMode == LicenseUsageMode.Runtime)
                candidate.bbi = false;
            if (candidate.bbi)
            {
                bool unused = false;
                if (!awb(candidate.bbz, candidate, ref unused, ref unused, ref unused, ref unused, ref unused, ref unused))
                {
                    SetStatus(externalStore, LicenseMessageKind.HardwareMismatch);
                    accepted = false;
                    hardwareMismatch = true;
                }
            }
            if (accepted && context != null)
            {
                if (context.UsageMode == LicenseUsageMode.Runtime && !candidate.bba)
                {
                    SetStatus(externalStore, LicenseMessageKind.Valid);
                    accepted = false;
                }
                if (context.UsageMode == LicenseUsageMode.Designtime && !candidate.bbb)
                {
                    SetStatus(externalStore, LicenseMessageKind.Valid);
                    accepted = false;
                }
            }
            if (candidate.bbt)
                accepted = false;
            return accepted;
        }

        /// <summary>
        /// Returns true only if every bdt entry matches, so an empty bdt matches anything and
        /// unknown keys are ignored. The ayv value is cut at its first CryptoHelper.arc(328) and
        /// must be a prefix of awo for ownType's assembly, whatever assembly is passed. Every other
        /// known key needs exact equality with awo of the given assembly, for the type resolved
        /// from that key's token.
        /// </summary>
        private bool MatchesBinding(LicenseSettings candidate, Assembly assembly)
        {
            bool matches = true;
            IDictionaryEnumerator entries = candidate.bdt.GetEnumerator();
            while (entries.MoveNext())
            {
                string key = entries.Key.ToString();
                string value = entries.Value.ToString();
                if (key == LicenseStrings.ayv)
                {
                    string actual = awo(ResolveType(33554598).Assembly, ResolveType(16777646));
                    if (value.Contains(CryptoHelper.arc(328)))
                        value = value.Substring(0, value.IndexOf(CryptoHelper.arc(328)));
                    if (actual.IndexOf(value) != 0)
                        matches = false;
                }
                else if (key == LicenseStrings.ayw)
                {
                    if (awo(assembly, ResolveType(16777226)) != value)
                        matches = false;
                }
                else if (key == LicenseStrings.ayx)
                {
                    if (awo(assembly, ResolveType(16777238)) != value)
                        matches = false;
                }
                else if (key == LicenseStrings.ayy)
                {
                    if (awo(assembly, ResolveType(16777224)) != value)
                        matches = false;
                }
                else if (key == LicenseStrings.ayz)
                {
                    if (awo(assembly, ResolveType(16777233)) != value)
                        matches = false;
                }
                else if (key == LicenseStrings.aza)
                {
                    if (awo(assembly, ResolveType(16777231)) != value)
                        matches = false;
                }
                else if (key == LicenseStrings.azb)
                {
                    if (awo(assembly, ResolveType(16777230)) != value)
                        matches = false;
                }
                else if (key == LicenseStrings.ayu && awo(assembly, ResolveType(16777286)) != value)
                {
                    matches = false;
                }
            }
            return matches;
        }

        /// <summary>
        /// True when at least one assembly loaded in the current AppDomain satisfies
        /// MatchesBinding, tried in the order GetAssemblies returns them.
        /// </summary>
        private bool MatchesLoadedAssembly(LicenseSettings candidate)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            for (int index = 0; index < assemblies.Length; index++)
            {
                if (MatchesBinding(candidate, assemblies[index]))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// With bbh, the check goes through avx, which gets no payload and whose message output is
        /// discarded. Without bbh, avv checks the raw payload. kind receives the reason on failure.
        /// </summary>
        private bool CheckActivation(LicenseSettings baseSettings, LicenseSettings candidate, byte[] payload, ref LicenseMessageKind kind)
        {
            if (candidate.bbh)
            {
                string message = "";
                return avx(KeyBytes, IvBytes, candidate, baseSettings, ref kind, false, true, out message, SecurityMode.None, null);
            }
            return avv(KeyBytes, IvBytes, payload, candidate, baseSettings, ref kind, false);
        }

        /// <summary>
        /// Confirms a candidate with its license server at candidate.bbu. The call is skipped as a
        /// success when bbv grants grace, the last check did not fail (bam false), and fewer than
        /// bbw days passed since baf in either direction. Example: bbw 28 and a last success 10
        /// days ago skip the call.
        /// </summary>
        private bool ValidateOnServer(LicenseSettings baseSettings, LicenseSettings candidate, byte[] payload, UsageState usage, bool externalStore, ref bool serverConfirmed)
        {
            if (candidate.bbv && !usage.bam && Math.Abs((DateTime.Now - usage.baf).TotalDays) < candidate.bbw)
                return true;
            try
            {
                LicenseServerClient client = new LicenseServerClient(candidate.bbu);
                // The request is a fresh 16-byte random nonce followed by the payload. The
                // decrypted reply must pass bdv and parse as a length-prefixed signature and body.
                // The body's first 16 bytes must echo the nonce, compared as Base64 text, and its
                // 17th byte must be nonzero. A body shorter than 17 bytes throws and counts as
                // failure.
                byte[] nonce = new byte[16];
                using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
                {
                    generator.GetBytes(nonce);
                }
                byte[] request = new byte[payload.Length + 16];
                Array.Copy(nonce, 0, request, 0, nonce.Length);
                Array.Copy(payload, 0, request, nonce.Length, payload.Length);
                byte[] response = DecryptBlock(client.beg(request));
                if (baseSettings.bdv(response))
                {
                    MemoryStream responseStream = new MemoryStream(response);
                    BinaryReader responseReader = new BinaryReader(responseStream);
                    responseStream.Position = 0L;
                    byte[] signature = responseReader.ReadBytes(responseReader.ReadInt32());
                    byte[] body = responseReader.ReadBytes((int)(responseStream.Length - 4L - signature.Length));
                    responseReader.Close();
                    if (Convert.ToBase64String(request, 0, 16) == Convert.ToBase64String(body, 0, 16) && body[16] != 0)
                    {
                        // Success stores the confirmation time and clears bam. The caller later
                        // stores usage because serverConfirmed is set.
                        usage.baf = DateTime.Now;
                        usage.bam = false;
                        serverConfirmed = true;
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Every failure, thrown exceptions included, records ServerValidationFailed and sets
            // bam, so the next call skips the grace period and contacts the server again.
            SetStatus(externalStore, LicenseMessageKind.ServerValidationFailed);
            usage.bam = true;
            return false;
        }

        /// <summary>
        /// Handles one expired limit. It reports LicenseExpired when bbp is set and
        /// EvaluationExpired otherwise, syncs the store status, and builds and shows the message
        /// only when showMessage is set, disabling the main window first under bcr. It then calls
        /// LicenseHelper.W8qIhWYAQj. It returns true only under bcr, after trying to terminate. An
        /// exception anywhere returns false, and the caller then registers the type.
        /// </summary>
        private bool RejectOnExpiry(LicenseSettings settings, bool showMessage, Func<string> buildMessage)
        {
            try
            {
                LicenseHelper.xknI034DBa().TqnQlEZkWX(settings.bbp ? LicenseMessageKind.LicenseExpired : LicenseMessageKind.EvaluationExpired);
                SyncStoreStatus();
                if (showMessage)
                {
                    string message = buildMessage();
                    if (settings.bcr)
                    {
                        try
                        {
                            EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
                        }
                        catch
                        {
                        }
                    }
                    ShowMessage(message);
                }
                LicenseHelper.W8qIhWYAQj();
                if (settings.bcr)
                {
                    TryTerminate();
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
    }
}
