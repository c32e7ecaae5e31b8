using System;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Annotations
{
    /// <summary>
    /// Wire form of an annotation. Start and end positions travel as strings and are turned back
    /// into BravitorId values only when converting to the client model.
    /// </summary>
    internal class AnnotationDTO
    {
        /// <summary>
        /// The id of the associated book
        /// </summary>
        public Guid BookId { get; set; }

        /// <summary>
        /// The chapter number of the annotation
        /// </summary>
        public int ChapterNumber { get; set; }

        /// <summary>
        /// The date and time of the first saving of the annotation
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// The starting point of the annotation
        /// </summary>
        public string StartId { get; set; }
        /// <summary>
        /// The end point of the annotation
        /// </summary>
        public string EndId { get; set; }
        /// <summary>
        /// Guid of the annotation
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The date and time of the last modification to the annotation
        /// </summary>
        public DateTime Modified { get; set; }

        /// <summary>
        /// The text of the element that is annotated.
        /// </summary>
        public string MarkedText { get; set; }

        /// <summary>
        /// The access rights of the annotation 
        /// </summary>
        public int Rights { get; set; }

        /// <summary>
        /// The text that is assigned to the annotation by the user
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Is the annotation deleted.
        /// This flag is needed because on the server bookmarks that were set on different
        /// for different users on different devices must be combined into one list.
        /// In the first step there is no actual deletion.
        /// Instead the deleted flag is set to true and the data is excluded from sync but not deleted.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// The first name of the user that created the annotation
        /// </summary>
        public string AuthorFirstName { get; set; }

        /// <summary>
        /// The last name of the user that created the annotation
        /// </summary>
        public string AuthorLastName { get; set; }

        /// <summary>
        /// Server timestamp of the last save on the server.
        /// Is null for new annotations.
        /// </summary>
        public DateTime ServerTimeStamp { get; set; }

        /// <summary>
        /// The version of the book the annotation was created in.
        /// </summary>
        public short BookVersion { get; set; }

        /// <summary>
        /// Parameterless constructor kept for deserialisation, which fills the properties
        /// afterwards.
        /// </summary>
        public AnnotationDTO() { }

        /// <summary>
        /// Builds the outgoing form of a client annotation. The book id comes from the caller
        /// because the annotation itself does not carry it here.
        /// </summary>
        public AnnotationDTO(Annotation annotation, Guid bookId)
        {
            AuthorFirstName = annotation.AuthorFirstName;
            AuthorLastName = annotation.AuthorLastName;
            BookId = bookId;
            ChapterNumber = annotation.ChapterNumber;
            Created = annotation.Created;
            // EndId and StartId are sent in their ToString form. GetAsAnnotation reads them back
            // with BravitorId.Parse, so the two formats must stay matched.
            EndId = annotation.EndId.ToString();
            Id = annotation.Id;
            // A deleted annotation is still sent with IsDeleted set, so the server can drop it
            // from sync without a hard delete.
            IsDeleted = annotation.IsDeleted;
            MarkedText = annotation.MarkedText;
            Modified = annotation.Modified;
            Rights = annotation.Rights;
            StartId = annotation.StartId.ToString();
            Text = annotation.Text;
            // ServerTimeStamp is not copied from the client model, so an outgoing DTO keeps its
            // default value.
            BookVersion = annotation.BookVersion;
        }

        /// <summary>
        /// Get the annotation contained in the DTO
        /// </summary>
        /// <returns></returns>
        public Annotation GetAsAnnotation()
        {
            // BookId and ServerTimeStamp are not carried into the client model. StartId and EndId
            // must be parseable, or BravitorId.Parse decides what happens.
            Annotation annotation = new Annotation
            {
                AuthorFirstName = this.AuthorFirstName,
                AuthorLastName = this.AuthorLastName,
                ChapterNumber = this.ChapterNumber,
                Created = this.Created,
                EndId = BravitorId.Parse(this.EndId),
                Id = this.Id,
                IsDeleted = this.IsDeleted,
                MarkedText = this.MarkedText,      
                Modified = this.Modified,
                Rights = this.Rights,
                StartId = BravitorId.Parse(this.StartId),
                Text = this.Text,
                BookVersion = this.BookVersion
            };
            return annotation;
        }
    }
}
