using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace fallingBall
{
    /// <summary>
    /// Fixed lists of Base64 codes, each meant for MainPage.Decrypt. Each array holds seven
    /// entries, and all entries share the same leading characters, so only the tail tells them
    /// apart. The arrays are readonly as references only, so their elements can still be
    /// overwritten at run time.
    /// </summary>
    public static class Drop
    {
        /// <summary>
        /// Every entry here is 88 Base64 characters, which decodes to 64 bytes: a whole number of
        /// 16-byte AES blocks when the block size is 128 bits.
        /// </summary>
        public static readonly string[] strFan01 = {
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpBi4lHRpZ5dJe6WUL2tiXWA==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBp805i9vfv70cxQc3xRsL3NQ==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpqto/fU17+FWPjiqEdD8tsA==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpmYmB9fUpvjhoJA+1QucPkw==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpx3JGbxgnzyyifOfuBFyh1g==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpnBIRXV6L6nv0GaTNnHQgag==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpwTwQlYb5rxR8fcEAbStVxA=="
        };
        /// <summary>
        /// Second fan list; it has the same length and format as strFan01.
        /// </summary>
        public static readonly string[] strFan02 = {
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpzuNqvIgzWEG/LwMiq4cylA==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpewegM+1axtBteNMU4Nz3Yw==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpnpvJjdNp01MgUh2EtXp/vQ==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpkNnhMeM0gfCnEqyKNQVnHg==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpz39aU3zJBvboHJ644WZscQ==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpAf6HidUbvHXBbq4G6vl9zA==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBp0pOu/CVAUb7ZR2scnDkM4A=="
        };
        /// <summary>
        /// Sunglasses list, first set of seven codes.
        /// </summary>
        public static readonly string[] strSunglasses01 = {
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpi+dE2PLNQ2nHs/ml7mgM7A==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBp2BgYlF0J6LOiA+1q2Lhqzg==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpvyJz7BZ4e5eRzZMGy65slw==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBp2K3oWX+SLgBEXviDjVxzaQ==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpiE5R9BHLVbh93TjrSOTiPQ==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpoMger3jiw9w3yBnM8noR3Q==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBptsTUDBw4sIf5qJP28E6unA=="
        };
        /// <summary>
        /// Sunglasses list, second set of seven codes.
        /// </summary>
        public static readonly string[] strSunglasses02 = {
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpI0LnxaDkrYcS4Vd5s7mgMw==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBprJxQih+b2k1Mb4SP+JIabw==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpFBmCe0gv1t1GPNlaN/kIMg==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpITkJXPS1jAMT+1KXdrGO+g==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpln7es0NHWEF2jUaD3jrubg==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpUaYi/M/WMbLRfatZ6bZM9g==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpIHlG/oBlANOSaqDwZjeT4A=="
        };
        /// <summary>
        /// Sandals list, first set of seven codes.
        /// </summary>
        public static readonly string[] strSandals01 = {
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpSuyey0zm4eQ+Ieun8GGEsA==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBp0yePDow7MfA5PHEPf9TdVw==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBp6RcWJ5rKEp0QD+RHZBrpIg==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpxdcwq2NpOyXBgHIa9tWxgQ==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpsPz6rbqqRT1ddnl1SKUWhQ==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBp9r28hoe/dLnutv6XcWtGGA==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpjd4mLIYFo/TGPWub6erK4Q=="
        };
        /// <summary>
        /// Sandals list, second set of seven codes.
        /// </summary>
        public static readonly string[] strSandals02 = {
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpCi/RkYh1bl56Ex9Yhtnugg==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpPQ+Z0ePv6LF1hP3n2cTrTQ==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpGg/1/0DOYeXh5RJ20cdjvw==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpiAdAT3AOsa1f5wsbuE5s2g==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBp57qxVCDWDqsD04QL7zx+PA==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpUM9s5KANgv78iJJ2om6Dyg==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpDOWeyTS+U+o3kdRJR02jzQ=="
        };
        /// <summary>
        /// Sunscreen list. Unlike the others, its name is lower case after the prefix, and there is
        /// only one set.
        /// </summary>
        public static readonly string[] strsunblock01 = {
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpjJyPywFj2jfOx32nnOsUNw==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBp+gOBHGswYPI0MvoLQVqkWw==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpSSYBmbpFEg9Kfz9LdPkqfQ==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpknwF4w6bj6/6MSqiFt5Chw==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpKBOnkPJmhdMiOHiyq6y6Mw==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpPM0SiQehQJc/pFBnEsg6SA==",
            "4kCXFsdmmA90oKvox3rs6SJ7LOfL/l+ou56uOPFaXkPBaRAgBRttg8ZyVxWMBQBpTWZJsUq53tEm1CkdRa+F4g=="
        };

    }
}
