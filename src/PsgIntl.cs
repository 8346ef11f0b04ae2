/*
 * Caption keys whose names, underscores spaced out, become labels.
 */
namespace PsgIntl {

public enum Intl { Phone_numbers = 2009, Shipper = 2027 }
}
