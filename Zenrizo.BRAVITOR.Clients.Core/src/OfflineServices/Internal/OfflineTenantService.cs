/*
 * Stages tenant branding delivered by UpdateTenantStylesAsync and applies it in two steps. Styles
 * are written straight to their store, but image files and configuration data are first kept as
 * prospective copies. InitializeAsync later promotes the staged images to their final storage
 * paths and hands the staged configuration to the configuration provider. Until that call,
 * GetTenantStylesAsync returns the new styles alongside the previous images.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Models;
    using Models.Application;
    using Models.Application.Internal;
    using Storage;
    using Storage.Internal;
    using Internal.Interfaces;

    internal class OfflineTenantService : Interfaces.IOfflineTenantService
    {
        private readonly IApplicationSpecificDataStorage<TenantStyles> styleStorage;
        private readonly IApplicationSpecificDataStorage<TenantImages> imageStorage;
        /// <summary>
        /// Its saved record marks that a staged update is waiting; InitializeAsync runs its
        /// promotion only while this record exists.
        /// </summary>
        private readonly IApplicationSpecificDataStorage<TenantStyleProspectiveImages> prospectiveImageStorage;
        private readonly IApplicationSpecificDataStorage<ProspectiveConfigurationData> prospectiveConfigurationStorage;
        private readonly IFileDataStorage imageFileStorage;
        private readonly IOfflineStorageConfiguration configuration;
        private readonly IOfflineConfigurationProvider configurationProvider;

        public OfflineTenantService(IApplicationSpecificDataStorage<TenantStyles> styleStorage, IFileDataStorage imageFileStorage,
            IOfflineStorageConfiguration configuration, IApplicationSpecificDataStorage<TenantImages> imageStorage,
            IApplicationSpecificDataStorage<TenantStyleProspectiveImages> prospectiveImageStorage, 
            IApplicationSpecificDataStorage<ProspectiveConfigurationData> prospectiveConfigurationStorage,
            IOfflineConfigurationProvider configurationProvider)
        {
            this.styleStorage = styleStorage;
            this.imageFileStorage = imageFileStorage;
            this.configuration = configuration;
            this.imageStorage = imageStorage;
            this.prospectiveImageStorage = prospectiveImageStorage;
            this.prospectiveConfigurationStorage = prospectiveConfigurationStorage;
            this.configurationProvider = configurationProvider;
        }

        /// <summary>
        /// Does nothing when no staged image record is stored, so calling it with no pending update
        /// leaves the current images and configuration as they are.
        /// </summary>
        public async Task InitializeAsync()
        {
            var tenantStyleProspectiveImages = await this.prospectiveImageStorage.LoadAsync();
            if (tenantStyleProspectiveImages != null)
            {
                var tenantImages = await this.imageStorage.LoadAsync();
                if (tenantImages != null)
                {
                    // Old files are deleted before new ones are written, so a new file saved to a
                    // path that an old entry also used is not removed afterwards.
                    foreach (var image in tenantImages.Images)
                    {
                        await this.imageFileStorage.RemoveAsync(image.Filename);
                    }
                }

                tenantImages = new TenantImages();
                foreach (var image in tenantStyleProspectiveImages.Images)
                {
                    var fileStoragePath = this.configuration.GetStoragePathForTenantImage(image.ResourceKey);
                    // Copies by loading the staged file's bytes and saving them under the final
                    // path for the same resource key; the staged file is deleted right after.
                    await this.imageFileStorage.SaveAsync(fileStoragePath, await this.imageFileStorage.LoadAsync(image.Filename));

                    tenantImages.Images.Add(new TenantStyleImage { ResourceKey = image.ResourceKey, Filename = fileStoragePath });
                    await this.imageFileStorage.RemoveAsync(image.Filename);
                }

                // The new record replaces the old one outright, so a resource key that has no
                // staged image no longer has any image.
                await this.imageStorage.SaveAsync(tenantImages);
                await this.prospectiveImageStorage.RemoveAsync();

                // Configuration is promoted only inside this branch, so staged configuration waits
                // for a staged image record.
                var prospectiveConfigurationData = await this.prospectiveConfigurationStorage.LoadAsync();
                if (prospectiveConfigurationData != null)
                {
                    await this.configurationProvider.SaveOfflineConfigurationDataAsync(prospectiveConfigurationData);
                    await this.prospectiveConfigurationStorage.RemoveAsync();
                }
            }
        }

        public async Task<TenantStyle> GetTenantStylesAsync()
        {
            var styles = await this.styleStorage.LoadAsync().ConfigureAwait(false);
            var images = await this.imageStorage.LoadAsync().ConfigureAwait(false);

            // Returns null only when both records are missing; if only styles are stored, the
            // result carries those styles and an empty image list.
            if (styles == null && images == null)
            {
                return null;
            }

            return new TenantStyle()
            {
                Styles = styles != null ? styles.Styles : new List<TenantStyleItem>(),
                Images = images != null ? images.Images : new List<TenantStyleImage>(),
            };
        }

        public async Task UpdateTenantStylesAsync(TenantStyle style, ConfigurationData configurationData)
        {
            var prospectiveImages = new TenantStyleProspectiveImages();
            if (style.Images != null)
            {
                // Each image's data is written to its prospective path now; it becomes live only
                // when InitializeAsync runs.
                foreach (var image in style.Images)
                {
                    var fileStoragePath = this.configuration.GetStoragePathForProspectiveTenantImage(image.ResourceKey);
                    await this.imageFileStorage.SaveAsync(fileStoragePath, image.Data);

                    prospectiveImages.Images.Add(new TenantStyleImage { ResourceKey = image.ResourceKey, Filename = fileStoragePath });
                }
            }

            // Saved even when style.Images is null, as an empty record, so the next
            // InitializeAsync deletes all current images.
            await this.prospectiveImageStorage.SaveAsync(prospectiveImages);

            var tenantStyles = new TenantStyles();
            if (style.Styles != null)
            {
                // When Styles is null, the TenantStyles keeps whatever its constructor sets, and
                // that replaces the stored styles.
                tenantStyles.Styles = style.Styles;
            }

            // Unlike images, styles are not staged and show up in GetTenantStylesAsync straight
            // away.
            await this.styleStorage.SaveAsync(tenantStyles);

            await this.prospectiveConfigurationStorage.SaveAsync(new ProspectiveConfigurationData(configurationData));
        }
    }
}
