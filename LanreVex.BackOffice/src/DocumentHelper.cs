/*
 * Turns an API PaDocument into the DocumentCreateDataModel used by the back-office views, and
 * prepares thumbnail bytes for files. GetDocumentCreateData flattens the note from RTF to plain
 * text and maps each file through AutoMapper. It builds a base64 preview from the first file and
 * derives read-only and workflow flags from the caller's permissions and task metadata.
 * GetFileThumbnail picks a conversion by file extension.
 */
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanreVex.BackOffice.Helpers;
using TaskMetadata = LanreVex.BackOffice.Models.TaskMetadata;

namespace LanreVex.BackOffice
{
    public static class DocumentHelper
    {
        public static DocumentCreateDataModel GetDocumentCreateData(this PaDocument document, IAuthInfo authInfo, List<PaTaskMetadata> metadata = null, bool isTaskCompleted = true, PaSysParams sysParam = null, string refUrl = null, List<FormButton> workFlows = null)
        {
            // A null document yields a null model, so callers must check the result.
            if (document == null)
            {
                return null;
            }

            string note = string.Empty;
            if (!string.IsNullOrEmpty(document.Note))
            {
                // The RichTextBox serves only as an RTF parser: setting Rtf and reading Text
                // strips the formatting. A note that is not valid RTF makes the setter throw, and
                // the note is then kept as it is.
                RichTextBox box = new RichTextBox();
                try
                {
                    box.Rtf = document.Note;
                    note = box.Text;
                }
                catch
                {
                    note = document.Note;
                }
                finally
                {
                    box.Dispose();
                }
            }

            List<FileData> fileData = new List<FileData>();

            if (document.Files != null)
            {
                foreach (PaFile file in document.Files)
                {
                    fileData.Add(Mapper.Map<FileData>(file));
                }
            }

            // Only the first file feeds PreviewImage, so a first file without bytes gives no
            // preview even if later files have bytes. IsReadonly is true only when the caller may
            // read but not update. IsWorkflowRun needs non-empty metadata, and a null list leaves
            // Metadata null. A missing ClassificationId becomes 0.
            return new DocumentCreateDataModel
            {
                Id = document.Id,
                AcKey = document.AcKey,
                DocType = document.DocType,
                AcKeyView = InvoiceHelper.FormatAcKey(document.AcKey),
                Date = document.Date,
                DateDue = document.DateDue,
                Note = note,
                PartnerId = document.Subject,
                PartnerName = document.Subject,

                ClassificationId = document.ClassificationId ?? 0,
                ClassificationType = document.ClassificationType,
                ClassificationName = document.Classification,
                DocumentTypeId = document.DocType,
                PreviewImage = fileData.Any() && fileData.First().ByteArray != null ? System.Convert.ToBase64String(fileData[0].ByteArray) : null,
                Files = fileData,
                IsTaskCompleted = isTaskCompleted,
                Metadata = metadata != null ? Mapper.Map<List<TaskMetadata>>(metadata) : null,
                IsWorkflowRun = metadata != null && metadata.Any(),
                HasTasks = document.HasTasks,
                Price1Text = sysParam?.Price1,
                Price2Text = sysParam?.Price2,
                Price3Text = sysParam?.Price3,
                Price4Text = sysParam?.Price4,
                IsReadonly = authInfo.CanReadDocument(document.Permission) && !authInfo.CanUpdateDocument(document.Permission),
                Permission = document.Permission,
                IsDeleted = document.IsDeleted,
                RefUrl = refUrl,
                CaseNumber = document.Case,
                Workflows = workFlows,
                DocumentStorage = document.DocumentStorage
            };
        }

        public static byte[] GetFileThumbnail(byte[] byteArray, string fileName)
        {
            // Null or empty input returns null rather than an empty thumbnail.
            if (byteArray == null || byteArray.Length == 0)
            {
                return null;
            }

            // The comparison is exact, so only lower-case extensions match: report.PDF or scan.tif
            // fall through to the raw bytes.
            if (Path.GetExtension(fileName).TrimStart('.') == "pdf")
            {
                return ImageHelper.ExtractThumbnail(byteArray, 250, 250, 1);
            }
            else if (Path.GetExtension(fileName).TrimStart('.') == "tiff")
            {
                // TIFF is re-encoded as PNG at its own size, not scaled down.
                Image tiffImage = Image.FromStream(new MemoryStream(byteArray));

                byte[] loadedThumbnailByteArray;
                using (MemoryStream ms = new MemoryStream())
                {
                    tiffImage.Save(ms, ImageFormat.Png);
                    loadedThumbnailByteArray = ms.ToArray();
                }

                return loadedThumbnailByteArray;
            }
            else
            {
                // Any other type, other images included, is returned unchanged as its own
                // thumbnail.
                return byteArray;
            }
        }
    }
}
