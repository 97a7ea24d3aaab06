/*
 * Carries the holder's fields as plain settable properties behind IPassport, with no logic or
 * checks of its own. Unset strings, byte buffers and sequences read null, and unset Birth, Issue
 * and Expiry read DateTime.MinValue. Only LastRegistrationPlaceDate and LastMarriageDate are
 * nullable, so they alone can read null.
 */
using System;
using System.Collections.Generic;
using UaidReader.Abstraction;
using UaidReader.Common;
using UaidReader.Core.Model;

namespace UaidReader.Model
{
    /// <summary>
    /// Holder data read from the card
    /// </summary>
    public class Passport : IPassport
    {
        public PassportType Type { get; set; }

        public string Government { get; set; }

        public string Number { get; set; }

        public string FirstNameEng { get; set; }

        public string LastNameEng { get; set; }

        public string FirstNameNative { get; set; }

        public string LastNameNative { get; set; }

        public string MiddleName { get; set; }

        public string RegistryNumber { get; set; }

        public RegistrationTaxModel RegistrationTax { get; set; }

        public DateTime Birth { get; set; }

        public SexType Sex { get; set; }

        public string PalaceOfBirth { get; set; }

        public string Authority { get; set; }

        public string Nationality { get; set; }

        public DateTime Issue { get; set; }

        public DateTime Expiry { get; set; }

        public string Mrz { get; set; }

        public byte[] PhotoBuffer { get; set; }

        public byte[] SmallPhotoBuffer { get; set; }

        public byte[] SignBuffer { get; set; }

        public IEnumerable<DateValue> RegistrationPlaces { get; set; }

        public IEnumerable<DateValue> Marriages { get; set; }

        /// <summary>
        /// Set on its own: nothing here derives this or LastRegistrationPlaceDate from
        /// RegistrationPlaces, so the two agree only if whoever fills the object sets them to
        /// match.
        /// </summary>
        public string LastRegistrationPlace { get; set; }

        public DateTime? LastRegistrationPlaceDate { get; set; }

        public string LastMarriage { get; set; }

        public DateTime? LastMarriageDate { get; set; }
    }
}
