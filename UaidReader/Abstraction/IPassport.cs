/*
 * Holds the fields read from an identity document as read-write properties: names in Latin and
 * native script, numbers, dates, MRZ text, photo and signature images as raw bytes, and dated
 * histories of registration places and marriages. Each history sits beside separate last-value and
 * last-date properties. The interface does not link the two, so it is up to the implementation to
 * keep them consistent.
 */
using System;
using System.Collections.Generic;
using UaidReader.Core.Model;
using UaidReader.Common;
using UaidReader.Model;

namespace UaidReader.Abstraction
{
    public interface IPassport
    {
        PassportType Type { get; set; }

        string Government { get; set; }

        string Number { get; set; }

        string FirstNameEng { get; set; }

        string LastNameEng { get; set; }
        
        string FirstNameNative { get; set; }
        
        string LastNameNative { get; set; }

        string MiddleName { get; set; }

        string RegistryNumber { get; set; }

        RegistrationTaxModel RegistrationTax { get; set; }

        DateTime Birth { get; set; }

        SexType Sex { get; set; }

        string PalaceOfBirth { get; set; }

        string Authority { get; set; }

        string Nationality { get; set; }

        DateTime Issue { get; set; }

        DateTime Expiry { get; set; }

        string Mrz { get; set; }

        byte[] PhotoBuffer { get; set; }

        byte[] SmallPhotoBuffer { get; set; }

        byte[] SignBuffer { get; set; }

        IEnumerable<DateValue> RegistrationPlaces
        {
            get;
            set;
        }

        IEnumerable<DateValue> Marriages
        {
            get;
            set;
        }

        string LastRegistrationPlace
        {
            get;
            set;
        }


        /// <summary>
        /// Nullable, unlike Birth, Issue and Expiry, so it can hold no date when there is no dated
        /// entry.
        /// </summary>
        DateTime? LastRegistrationPlaceDate
        {
            get;
            set;
        }
       
        string LastMarriage
        {
            get;
            set;
        }

        DateTime? LastMarriageDate
        {
            get;
            set;
        }
    }
}
