// Stand-in of the old static JWT.JsonWebToken: hands on to JWT 3.0.1's JwtEncoder.
using JWT.Algorithms;
using JWT.Serializers;

namespace JWT
{
    public static class JsonWebToken
    {
        public static string Encode(object payload, string key, JwtHashAlgorithm algorithm)
        {
            var encoder = new JwtEncoder(new HMACSHAAlgorithmFactory().Create(algorithm), new JsonNetSerializer(), new JwtBase64UrlEncoder());
            return encoder.Encode(payload, key);
        }
    }
}
